/*
 * Drives GibertiniScaleController through a scripted in-memory IScaleConnection that records each
 * command and raises ReceiveResponse with canned lines. The DEVICE reply is raised on the caller's
 * thread inside Send, while the STABLE reply arrives on a thread-pool task about 100 ms later, so
 * the tests cover both an immediate answer and an answer that comes after a stray line.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading;
using System.Threading.Tasks;
using MITEVEX.LANNERO.ScaleIntegration.ScaleConnections;
using MITEVEX.LANNERO.ScaleIntegration.ScaleControllers;
using Xunit;

namespace Backend.Tests.ScaleIntegration
{
    // The Gibertini controller speaks the generic text protocol (DEVICE -> DEVICEINFO, key lines).
    public class GibertiniScaleControllerTests
    {
        [Fact]
        public void ReadsDeviceInfoFieldsInOrderAndIgnoresKeysNobodyListensTo()
        {
            var connection = new LineConnection();
            IScaleController controller = new GibertiniScaleController(connection, false);

            var info = controller.GetScaleInfo();
            // A "Y" line after the info has been read has no waiting request, and the test passes
            // only if it is dropped without error.
            connection.Receive("Y");

            // The reply is split on spaces in field order, and the last field keeps the rest of
            // the line, so "3.4 beta" stays whole.
            Assert.Equal(new[] { "G-100", "SN7", "2.1", "3.4 beta" },
                new[] { info.ModelNumber, info.SerialNumber, info.FirmwareVersion, info.SoftwareVersion });
        }

        [Fact]
        public void WeightsGoAndComeWithADotAndALateReplyAnswersNoLaterRequest()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            // de-DE uses a comma as decimal separator, so the asserts show the controller writes
            // and reads weights with a dot regardless of the thread culture; the culture is
            // restored in finally.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                var connection = new LineConnection();
                IScaleController controller = new GibertiniScaleController(connection, false);

                controller.DisplayIngredientWeight(12.5m);
                // The reply to a request that has already timed out.
                connection.Receive("SWGT -9.5");

                // The stray "-9.5" arrived before STABLE was sent, so GetStableWeight waits for
                // the delayed "SWGT -2.5" instead.
                Assert.Equal(-2.5m, controller.GetStableWeight());
                // The positive 12.5 is sent negated as "-12.5" with a " g" unit.
                Assert.Equal("INGRD -12.5 g", connection.Sent[0]);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        private class LineConnection : IScaleConnection
        {
            public readonly List<string> Sent = new List<string>();
            public event ScaleDataReceivedEventHandler ReceiveResponse;
            /// <summary>
            /// Raising the event throws NullReferenceException if no handler is subscribed.
            /// </summary>
            public void Receive(string line) => ReceiveResponse(line);
            public void Send(string command)
            {
                Sent.Add(command);
                if (command == "DEVICE")
                    Receive("DEVICEINFO G-100 SN7 2.1 3.4 beta");
                if (command == "STABLE")
                    Task.Delay(100).ContinueWith(_ => Receive("SWGT -2.5"));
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
