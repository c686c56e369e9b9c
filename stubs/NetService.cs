// Stand-in for the Bonjour service (ZeroconfService.NetService), which no machine here has: it
// keeps what is published and says so on standard output, and sends nothing on the network.
using System;

namespace ZeroconfService
{
    public class NetService
    {
        private readonly string _domain;
        private readonly string _type;
        private readonly string _name;
        private readonly int _port;
        private bool _published;

        public NetService(string domain, string type, string name, int port)
        {
            _domain = domain;
            _type = type;
            _name = name;
            _port = port;
        }

        public void Publish()
        {
            _published = true;
            Console.WriteLine("Bonjour stand-in: published '{0}' of type {1} in domain '{2}' on port {3}", _name, _type, _domain, _port);
        }

        public void Stop()
        {
            if (_published)
                Console.WriteLine("Bonjour stand-in: withdrew '{0}' from port {1}", _name, _port);
            _published = false;
        }
    }
}
