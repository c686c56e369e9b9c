/*
 * Publishes one service under the settings' type and name on the port passed to Start, and
 * withdraws it on Stop; Stop clears the field afterwards, so calling it again, or before Start,
 * does nothing.
 */
using galmeRo.mBackup.Properties;
using ZeroconfService;

namespace galmeRo.mBackup.Controllers
{
    //Announces mBackup's listening port to the device with Bonjour
    class BonjourController
    {
        private NetService _netService;

        public void Start(int port)
        {
            Settings settings = Settings.Default;
            _netService = new NetService("", settings.BonjourServiceType, settings.BonjourServiceName, port);
            _netService.Publish();
        }

        public void Stop()
        {
            if (_netService != null)
            {
                _netService.Stop();
                _netService = null;
            }
        }
    }
}
