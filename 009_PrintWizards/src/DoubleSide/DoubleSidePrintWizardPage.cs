using System.Windows.Controls;

namespace PrintWizards.DoubleSide
{
    /// <summary>
    /// One page of the double-sided print wizard. By default a page lets the user move either
    /// way and does nothing when shown or when the setting is exchanged.
    /// </summary>
    public class DoubleSidePrintWizardPage : UserControl
    {
        /// <summary>Copies the wizard's setting (the DataContext) to the page, or back when toUI is false.</summary>
        public virtual void UpdateSetting(bool toUI)
        {
        }

        public virtual bool CheckNext()
        {
            return true;
        }

        public virtual bool CheckBack()
        {
            return true;
        }

        public virtual void OnEnterViaNext()
        {
        }

        public virtual void OnEnterViaBack()
        {
        }
    }
}
