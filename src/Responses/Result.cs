/*
 * Outcome types for operations. Result carries an Ok flag, a message and an HTTP status code;
 * Result<T> adds a value; and static factories set Ok to true or false. ValidationResult and
 * ValidationResult<T> are separate classes with public fields, not properties. The
 * ToValidationResult helpers copy Ok, Message and any Value across and drop HttpStatusCode.
 */
using System;

namespace galnevex.Services.Responses
{
    public class Result
    {
        public bool Ok { get; set; }
        public string Message { get; set; }
        /// <summary>
        /// No constructor or factory here sets this, so it stays 0 unless a caller assigns it.
        /// </summary>
        public int HttpStatusCode { get; set; }

        public Result() { }
        public Result(bool ok, string msg) { Ok = ok; Message = msg; }

        public override string ToString()
        {
            // A null or empty message prints as "-", so FromOk() gives "Result => Ok: True,
            // Message: -".
            return "Result => Ok: " + Ok + ", Message: " + (string.IsNullOrEmpty(Message) ? "-" : Message);
        }

        #region Static Methods
        public static Result FromOk(string msg) { return new Result(true, msg); }
        public static Result FromOk() { return FromOk(""); }
        public static Result FromError(string msg) { return new Result(false, msg); }

        public static ValidationResult ToValidationResult(Result res)
        {
            return new ValidationResult(res.Ok, res.Message);
        }
        public static ValidationResult ToValidationResult(bool valid, string infoMsg)
        {
            return new ValidationResult(valid, infoMsg);
        }
        #endregion
    }

    /// <summary>
    /// The derived factories hide the inherited ones by signature. For Result&lt;string&gt;,
    /// FromOk("x") binds to FromOk(T value), because overload resolution prefers the most derived
    /// type, so "x" becomes Value with an empty message.
    /// </summary>
    public class Result<T> : Result
    {
        public T Value { get; set; }

        public Result() { }
        public Result(bool ok, string msg, T value)
        {
            Ok = ok;
            Message = msg;
            Value = value;
        }

        public override string ToString()
        {
            return "Result => Ok: " + Ok + ", Message: " + (string.IsNullOrEmpty(Message) ? "-" : Message)
                + ", Value: " + (Value == null ? "-" : Value.ToString());
        }

        public static Result<T> FromOk(string msg, T value) { return new Result<T>(true, msg, value); }
        public static Result<T> FromOk(T value) { return new Result<T>(true, "", value); }
        /// <summary>
        /// The value is default(T): null for reference types, 0 for int.
        /// </summary>
        public static Result<T> FromError(string msg) { return new Result<T>(false, msg, default(T)); }
        public static Result<T> FromError(string msg, T value) { return new Result<T>(false, msg, value); }

        public static ValidationResult<T> ToValidationResult(Result<T> res)
        {
            return new ValidationResult<T>(res.Ok, res.Message, res.Value);
        }
        public static ValidationResult<T> ToValidationResult(bool valid, string infoMsg, T obj)
        {
            return new ValidationResult<T>(valid, infoMsg, obj);
        }
    }

    public class ValidationResult
    {
        /// <summary>
        /// Both field initializers are overwritten by the only constructor, so they matter only in
        /// ValidationResult&lt;T&gt;(T).
        /// </summary>
        public bool IsValid = true;
        public string Message = "";

        public ValidationResult(bool valid, string infoMsg)
        {
            IsValid = valid;
            Message = infoMsg;
        }

        public static ValidationResult ValidResult()
        {
            return new ValidationResult(true, string.Empty);
        }
        public static ValidationResult NotValidResult(string msg)
        {
            return new ValidationResult(false, msg);
        }

        /// <summary>
        /// Messages are joined with Environment.NewLine. A call with a single string binds to the
        /// non-params overload, and a call with no arguments gives an empty message.
        /// </summary>
        public static ValidationResult NotValidResult(params string[] erros)
        {
            return new ValidationResult(false, string.Join(Environment.NewLine, erros));
        }
    }

    public class ValidationResult<T>
    {
        public T ResultObject { get; set; }
        public bool IsValid = true;
        public string Message = "";

        public ValidationResult(bool valid, string infoMsg, T result)
        {
            IsValid = valid;
            Message = infoMsg;
            ResultObject = result;
        }

        /// <summary>
        /// This constructor relies on the field initializers, so the result is valid with an empty
        /// message.
        /// </summary>
        public ValidationResult(T result)
        {
            ResultObject = result;
        }

        public static ValidationResult<T> ValidResult(T result)
        {
            return new ValidationResult<T>(result);
        }

        /// <summary>
        /// The message travels with a valid result, for example as a note to show the user without
        /// failing.
        /// </summary>
        public static ValidationResult<T> ValidResult(T result, string msg)
        {
            return new ValidationResult<T>(true, msg, result);
        }

        public static ValidationResult<T> NotValidResult(string msg, T result)
        {
            return new ValidationResult<T>(false, msg, result);
        }
    }
}
