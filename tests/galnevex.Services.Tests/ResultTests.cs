/*
 * Checks the result types. FromOk and FromError set Ok and Message, and ToString prints a dash for
 * a missing message or value. ToValidationResult carries a failed result's message into a
 * ValidationResult, and in the generic form it also carries the value.
 */
using System;
using galnevex.Services.Responses;
using Xunit;

namespace galnevex.Services.Tests
{
    public class ResultTests
    {
        [Fact]
        public void Result_FactoriesAndToString()
        {
            Assert.Equal("Result => Ok: True, Message: -", Result.FromOk().ToString());
            Assert.Equal("Result => Ok: False, Message: falhou", Result.FromError("falhou").ToString());

            var validacao = Result.ToValidationResult(Result.FromError("falhou"));
            Assert.False(validacao.IsValid);
            Assert.Equal("falhou", validacao.Message);
        }

        [Fact]
        public void ResultOfT_CarriesValue()
        {
            Assert.Equal("Result => Ok: True, Message: -, Value: 5", Result<int>.FromOk(5).ToString());
            // FromError without a value leaves the string value unset, and ToString prints it as a
            // dash.
            Assert.Equal("Result => Ok: False, Message: e, Value: -", Result<string>.FromError("e").ToString());

            var validacao = Result<string>.ToValidationResult(Result<string>.FromError("e", "v"));
            Assert.False(validacao.IsValid);
            Assert.Equal("e", validacao.Message);
            Assert.Equal("v", validacao.ResultObject);
        }

        [Fact]
        public void ValidationResult_Factories()
        {
            Assert.True(ValidationResult.ValidResult().IsValid);
            var erros = ValidationResult.NotValidResult("a", "b");
            Assert.False(erros.IsValid);
            // NotValidResult joins its messages with Environment.NewLine, so the expected text
            // differs between platforms.
            Assert.Equal("a" + Environment.NewLine + "b", erros.Message);

            var valido = ValidationResult<int>.ValidResult(3);
            Assert.True(valido.IsValid);
            // A valid generic result has an empty message rather than null.
            Assert.Equal("", valido.Message);
            Assert.False(ValidationResult<int>.NotValidResult("x", 3).IsValid);
        }
    }
}
