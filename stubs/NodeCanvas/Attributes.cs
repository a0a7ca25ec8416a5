// Stand-in for the NodeCanvas and ParadoxNotion editor attributes (no editor here): they only carry their arguments.
using System;

namespace NodeCanvas
{
    [AttributeUsage(AttributeTargets.Class)]
    public class NameAttribute : Attribute
    {
        public readonly string name;

        public NameAttribute(string name) { this.name = name; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class CategoryAttribute : Attribute
    {
        public readonly string category;

        public CategoryAttribute(string category) { this.category = category; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class DescriptionAttribute : Attribute
    {
        public readonly string description;

        public DescriptionAttribute(string description) { this.description = description; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RequiredFieldAttribute : Attribute
    {
    }
}

namespace NodeCanvas.Variables
{
    [AttributeUsage(AttributeTargets.Field)]
    public class BlackboardOnlyAttribute : Attribute
    {
    }
}

namespace ParadoxNotion.Design
{
    [AttributeUsage(AttributeTargets.Field)]
    public class SliderFieldAttribute : Attribute
    {
        public readonly float left;
        public readonly float right;

        public SliderFieldAttribute(float left, float right)
        {
            this.left = left;
            this.right = right;
        }
    }
}
