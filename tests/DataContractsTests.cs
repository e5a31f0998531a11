/*
 * Serializes ResponseCode.OK with DataContractSerializer and checks the XML it writes for that
 * member.
 */
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using JaldeMex.Automation.SoMachineBasic.Communication.ModbusTcpUsbGatewayManager.LauncherDebuggerServiceReference;
using Xunit;

namespace ModbusTcpUsbGatewayManager.Tests
{
    public class DataContractsTests
    {
        [Fact]
        public void ResponseCodeOkKeepsTheGatewaysWireName()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                new DataContractSerializer(typeof(ResponseCode)).WriteObject(stream, ResponseCode.OK);
                // The serializer writes an enum as the text of its root element, so matching >Ok<
                // checks the whole value and its case, and OK would not match.
                Assert.Contains(">Ok<", Encoding.UTF8.GetString(stream.ToArray()));
            }
        }
    }
}
