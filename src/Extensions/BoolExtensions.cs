/*
 * Turns a bool into Portuguese text: "Sim" for true, "Não" for false.
 */
namespace galnevex.Services.Extensions
{
    public static class BoolExtensions
    {
        public static string ToHumanString(this bool v)
        {
            return v ? "Sim" : "Não";
        }
    }
}
