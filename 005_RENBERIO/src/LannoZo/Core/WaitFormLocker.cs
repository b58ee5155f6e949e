/*
 * Settable cancel and button-visibility flags for a wait form, both false at creation.
 */
namespace RENBERIO.LannoZo.Core
{
    public class WaitFormLocker : IWaitFormLocker
    {
        public bool IsCanceled { get; set; }

        public bool ButtonVisible { get; set; }

        public WaitFormLocker()
        {
            IsCanceled = false;
            ButtonVisible = false;
        }
    }
}
