using System;
using MITEVEX.LANNERO.ScaleIntegration.ScaleConnections;
using MITEVEX.LANNERO.ScaleIntegration.ScaleControllers;
using Xunit;

namespace Backend.Tests.ScaleIntegration
{
    // The Gibertini controller speaks the generic text protocol (DEVICE -> DEVICEINFO, key lines).
    public class GibertiniScaleControllerTests
    {
        /// <summary>
        /// GetScaleInfo sends DEVICE and reads the DEVICEINFO reply. The trailing "Y" is a key line
        /// with no pending request, and receiving it must not throw.
        /// </summary>
        [Fact]
        public void ReadsDeviceInfoFieldsInOrderAndIgnoresKeysNobodyListensTo()
        {
            var connection = new LineConnection();
            IScaleController controller = new GibertiniScaleController(connection, false);

            var info = controller.GetScaleInfo();
            // An event with no subscriber throws when invoked, so this also proves the controller
            // still holds a handler after GetScaleInfo.
            connection.Receive("Y");

            Assert.Equal(new[] { "G-100", "SN7", "2.1", "3.4 beta" },
                new[] { info.ModelNumber, info.SerialNumber, info.FirmwareVersion, info.SoftwareVersion });
        }

        private class LineConnection : IScaleConnection
        {
            public event ScaleDataReceivedEventHandler ReceiveResponse;
            public void Receive(string line) => ReceiveResponse(line);
            public void Send(string command)
            {
                // The reply is raised before Send returns. Fields are split on spaces, but "3.4
                // beta" must stay whole as the software version.
                if (command == "DEVICE")
                    Receive("DEVICEINFO G-100 SN7 2.1 3.4 beta");
            }
            public void Open() => IsOpen = true;
            public void Close() => IsOpen = false;
            public void Dispose() { }
            public void SetReadWriteTimeouts(int readTimeout, int writeTimeout) { }
            public void ResetReadWriteTimeouts() { }
            public bool DetectionMode { set { } }
            public bool IsOpen { get; private set; }
            public string ConnectionString => "";
            public string ConnectionDelimiter { get; set; }
        }
    }
}
