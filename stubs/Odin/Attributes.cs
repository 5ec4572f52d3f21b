// Stand-ins for Odin Inspector's attributes: they only shape the editor's inspector, so here they only mark.
using System;

namespace Sirenix.OdinInspector
{
    public enum ButtonSizes
    {
        Small,
        Medium,
        Large
    }

    public sealed class ButtonAttribute : Attribute
    {
        public ButtonAttribute(string name, ButtonSizes buttonSize = ButtonSizes.Small)
        {
        }
    }

    public sealed class DisableInPlayModeAttribute : Attribute
    {
    }

    public sealed class DisableInEditorModeAttribute : Attribute
    {
    }

    public sealed class HideInPlayModeAttribute : Attribute
    {
    }

    public sealed class HideInEditorModeAttribute : Attribute
    {
    }

    public sealed class ReadOnlyAttribute : Attribute
    {
    }

    public sealed class ShowIfAttribute : Attribute
    {
        public ShowIfAttribute(string condition, object optionalValue)
        {
        }
    }

    public sealed class TitleAttribute : Attribute
    {
        public TitleAttribute(string title)
        {
        }
    }

    public sealed class TitleGroupAttribute : Attribute
    {
        public TitleGroupAttribute(string title, bool boldTitle = true, bool horizontalLine = true, bool indent = false)
        {
        }
    }

    public sealed class FoldoutGroupAttribute : Attribute
    {
        public FoldoutGroupAttribute(string groupName)
        {
        }
    }
}

namespace Sirenix.Serialization
{
}
