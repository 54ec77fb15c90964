namespace MeldaRa.Ecs
{
    using System;

    [AttributeUsage(AttributeTargets.All)]
    public class ComponentInfo : Attribute
    {
        public enum DisplayOptionsType
        {
            Always,
            PlayerDataOnly,
            /// <summary>
            /// Ecs bookkeeping fields such as ComponentId use Never so the editor does not show
            /// them.
            /// </summary>
            Never, // Never show, used for internal ecs properties
        }

        public enum EditorDisplayType
        {
            Default, // Default display
            LocalDateTime,
        }

        private DisplayOptionsType displayOptions;
        private bool textArea;
        private EditorDisplayType editorDisplay;

        /// <summary>
        /// Every option is set through named properties, and unset ones keep their enum defaults:
        /// Always and Default.
        /// </summary>
        public ComponentInfo()
        {
        }

        public EditorDisplayType EditorDisplay
        {
            get { return editorDisplay; }
            set { editorDisplay = value; }
        }

        public DisplayOptionsType DisplayOptions // How this component behaves in the editor
        {
            get { return displayOptions; }
            set { displayOptions = value; }
        }

        public bool TextArea // Text area (will allow scrollbars to display long text)
        {
            get { return textArea; }
            set { textArea = value; }
        }
    }
}
