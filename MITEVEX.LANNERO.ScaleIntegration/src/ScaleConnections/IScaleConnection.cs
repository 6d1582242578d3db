/*
 * Declares a text-based scale connection that opens and closes, sends string commands, and raises
 * ReceiveResponse with incoming string data.
 */
using System;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleConnections
{
    public delegate void ScaleDataReceivedEventHandler(string data);
    public interface IScaleConnection : IDisposable
    {
        event ScaleDataReceivedEventHandler ReceiveResponse;

        void Open();

        void Close();

        void Send(string command);

        void SetReadWriteTimeouts(int readTimeout, int writeTimeout);
        void ResetReadWriteTimeouts();

        /// <summary>
        /// Write-only; there is no getter.
        /// </summary>
        bool DetectionMode { set; }

        bool IsOpen { get; }

        string ConnectionString { get; }

        string ConnectionDelimiter { get; set; }
    }
}
