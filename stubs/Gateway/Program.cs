// Stand-in for the gateway service that the program manages (another product: a Windows service
// that relays Modbus TCP requests to USB controllers and reports the launcher programs). It hosts
// the program's WCF contracts at the addresses of the program's configuration, answers Modbus TCP
// requests with an exception (no controller stands behind it), answers netmanage requests for the
// devices of usb-devices.txt, and plays the launcher side from lines typed at its console.
// Usage: Gateway.exe [PORT]       console, Modbus TCP on PORT (502 when none)
//        Gateway.exe /service     as a Windows service (install it with sc create)
using System;
using System.Linq;
using System.ServiceProcess;

namespace Gateway
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            int port = args.Where(a => a != "/service").Select(int.Parse).DefaultIfEmpty(502).First();
            if (args.Contains("/service"))
            {
                ServiceBase.Run(new GatewayWindowsService(port));
                return;
            }

            Launchers launchers = new Launchers();
            GatewayService service = Start(launchers, port);
            Console.WriteLine("Type launcher, open|create LAUNCHER FILE DEVICETYPE, dirty|save|close ID, saveall|closeall|quit LAUNCHER.");
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                string output = launchers.Execute(line);
                if (output.Length > 0)
                {
                    Console.WriteLine(output);
                }
            }

            service.Close();
        }

        /// <summary>
        /// Opens the WCF services and the Modbus TCP port, printing their addresses.
        /// </summary>
        public static GatewayService Start(Launchers launchers, int port)
        {
            GatewayService service = new GatewayService(launchers);
            launchers.Service = service;
            foreach (Uri address in service.Open())
            {
                Console.WriteLine("WCF service: {0}", address);
            }

            new ModbusTcpServer(service, port).Start();
            Console.WriteLine("Modbus TCP: port {0}", port);
            return service;
        }
    }

    /// <summary>
    /// The stand-in run as a Windows service, so that the program's Start and Stop buttons control it.
    /// </summary>
    public class GatewayWindowsService : ServiceBase
    {
        private readonly int _port;
        private GatewayService _service;

        public GatewayWindowsService(int port)
        {
            _port = port;
        }

        protected override void OnStart(string[] args)
        {
            _service = Program.Start(new Launchers(), _port);
        }

        protected override void OnStop()
        {
            _service.Close();
        }
    }
}
