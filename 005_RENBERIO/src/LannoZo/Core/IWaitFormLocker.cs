/*
 * Two settable flags of a wait form: IsCanceled and ButtonVisible.
 */
namespace RENBERIO.LannoZo.Core
{
    public interface IWaitFormLocker
    {
        bool IsCanceled { get; set; }

        bool ButtonVisible { get; set; }
    }
}
