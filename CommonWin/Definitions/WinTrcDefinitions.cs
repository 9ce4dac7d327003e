/*
 * Holds the switches that gate tracing output, grouped under form-object tracing and security
 * rights. Apart from one constant naming a form object, each switch is a public static bool that
 * starts false, so code can turn a trace on at runtime by assigning it.
 */
namespace CommonWin.Definitions
{
    public class WinTrcDefinitions
    {
        //
        // form object tracing...
        public const string TRC_FORM_OBJECT_NAME = "staffID";
        /// <summary>
        /// These are static fields, not const like the name above, so their values can change while
        /// the program runs.
        /// </summary>
        public static bool TRC_COMMANDLINE_ARGS = false;
        public static bool TRC_FORM_CREATIONS = false;
        public static bool TRC_STORED_DATASETS = false;
        public static bool TRC_STORED_DATASET_CONTENTS = false;
        public static bool TRC_REGISTRATION_DATATABLE_ROWS = false;
        public static bool TRC_ON_CREATES = false;
        public static bool TRC_FORM_OBJECT_RETRIEVED_VALUES = false;
        public static bool TRC_FORM_METHOD_TIMES = false;
        public static bool TRC_MULTI_PANE_CHILD_FORMS_PARENT_PANE_SET_SETS = false;
        public static bool TRC_MULTI_PANE_CHILD_FORMS_CONSTRUCTION = false;
        public static bool TRC_MULTI_PANE_CHILD_FORMS_RESIZING = false;
        public static bool TRC_MULTI_PANE_CHILD_FORMS_FOCUS_CHANGES = false;
        public static bool TRC_MULTI_PANE_CHILD_FORMS_DOMINANCE_CHANGES = false;
        public static bool TRC_BUTTONLIST_VISIBILITY_CHANGED = false;
        public static bool TRC_BUTTONLIST_BUTTON_SIZE_CHANGES = false;
        public static bool TRC_MULTI_PANE_FORMS_EVENTS = false;
        public static bool TRC_PORTAL_PANEL_FULL_DISPLAY_SETTINGS = false;
        public static bool TRC_PORTAL_PANEL_SHOW_TITLE_SETTINGS = false;
        //
        // security rights...
        public static bool TRC_USER_RIGHTS_OBJECT_CHANGES = false;
    }
}
