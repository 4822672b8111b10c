namespace Mdws2ORM
{
    /// <summary>
    /// One entry of a FileMan file as the DDR lister returns it: its IEN and the requested fields,
    /// in the order they were asked for (a field the reply lacks is null).
    /// </summary>
    public class Entry
    {
        public class Field
        {
            public Field(string name, string value)
            {
                Name = name;
                Value = value;
            }

            public string Name { get; private set; }
            public string Value { get; private set; }
        }

        public Entry(string file, string ien, Field[] fields)
        {
            File = file;
            Ien = ien;
            Fields = fields;
        }

        public string File { get; private set; }
        public string Ien { get; private set; }
        public Field[] Fields { get; private set; }
    }

    /// <summary>An entity read by a list, with the entry it was made from.</summary>
    public class ListItem<T>
    {
        public ListItem(Entry entry, T entity)
        {
            Entry = entry;
            Entity = entity;
        }

        public Entry Entry { get; private set; }
        public T Entity { get; private set; }
    }
}
