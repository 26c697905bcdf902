using System;

namespace SmartAIGuards
{
    //name and use of a Nodetype, as written on each of its values
    [AttributeUsage(AttributeTargets.Field)]
    public class DescriptionAttribute : Attribute
    {
        public string Name { get; }
        public string Text { get; }

        /// <summary>
        /// Both strings are stored as given. Neither is checked nor trimmed.
        /// </summary>
        public DescriptionAttribute(string Name, string Text)
        {
            this.Name = Name;
            this.Text = Text;
        }
    }
}
