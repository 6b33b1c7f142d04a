// Stand-in: an empty AppItem in the namespace that Models/TurmaSimplesModel.cs imports. The real
// type lives in the maker's shared library, which no registry serves; nothing here calls a member.
namespace InovarMais.Core.Shared
{
    public class AppItem
    {
    }
}
