/*
 * Gives a generic id/name pair, a subclass that adds a Selected flag, and a non-generic NamedItem
 * whose ids are fixed to int. Each type keeps a parameterless constructor, so object initializers
 * can fill the settable properties.
 */
namespace galnevex.Services.Models
{
    public class NamedItem<T>
    {
        public NamedItem() { }
        public NamedItem(T id, string name)
        {
            Id = id; Name = name;
        }
        public T Id { get; set; }
        public string Name { get; set; }
    }

    public class SelectableNamedItem<T> : NamedItem<T>
    {
        public bool Selected { get; set; }

        public SelectableNamedItem() { }
        public SelectableNamedItem(T id, string name, bool selected)
           : base(id, name)
        {
            Selected = selected;
        }
    }

    /// <summary>
    /// It shares its name with NamedItem&lt;T&gt; only by arity, so NamedItem and
    /// NamedItem&lt;int&gt; are different types even though the first derives from the second.
    /// </summary>
    public class NamedItem : NamedItem<int>
    {
        public NamedItem() { }

        public NamedItem(int id, string name) : base(id, name) { }
    }
}
