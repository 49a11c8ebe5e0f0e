using IxvoLia.PASystem;

namespace IxvoLia
{
    public static class UserPreferenceController
    {
        // indicates whether the browser is running in designer mode instead of runtime mode
        public static bool ApplicationDesignerMode
        {
            // This is hard-wired, so every caller always sees designer mode.
            get
            {
                return true;
            }
        }
    }
}
