/*
 * Probes a connection for a Mettler Toledo scale. It sends "@" and then "I2" twice. The
 * IsProperResponse override accepts replies that start with one of three model prefixes and stores
 * the matching reply. Once the connection is closed, a stored reply is used only if the base class
 * flags a proper response. IdentifyScaleFromResponse then maps a PANDA or PS7 reply to
 * MettlerToledoScaleController and a BBA242 reply to MettlerToledoBBA242ScaleController.
 */
using System;
using MITEVEX.LANNERO.ScaleIntegration.ScaleConnections;
using MITEVEX.LANNERO.ScaleIntegration.ScaleControllers;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleDetectors
{
/// <summary>
/// Class to differenciate between 3 different types of Mettler Toledo Scales
/// </summary>
public class MettlerToledoScaleDetector : ScaleDectectorBase
{

   /// <summary>
   /// Holds the last accepted identification reply and stays empty until IsProperResponse accepts
   /// one.
   /// </summary>
   private string _scaleResponse;

   public MettlerToledoScaleDetector(IScaleConnection scaleConnection, bool loggingEnabled)
      : base(scaleConnection, loggingEnabled)
   {
      _logHelper.WriteLog("Detecting Mettler Toledo Scales...");
      _logHelper.WriteLog("Connection: " + _scaleConnection.ConnectionString);
      _scaleResponse = "";
   }

   public override IScaleController GetScaleController()
   {
      IScaleController scaleController = null;
      try
      {
         SendCommandAsync("@");

         //send identification command
         SendCommandAsync("I2");

         //send identification command again as some scales return null for the first command. So now read from buffer
         SendCommandAsync("I2");

      }
      catch (Exception e)
      {
         _logHelper.LogException(e);
         // On any send failure the method logs and returns null; the finally block still closes
         // the connection, but DisableDetectionMode is not reached on this path.
         return null;
      }
      finally
      {
         CloseConnection();
      }

      // Only when the base-class flag is set is the saved reply mapped to a controller.
      if (_isProperResponseFromDevice)
      {
         _scaleConnection.ResetReadWriteTimeouts();
         scaleController = IdentifyScaleFromResponse(_scaleResponse);
      }

      if (scaleController != null)
         _logHelper.WriteLog("Mettler Toledo Scale found: " + _scaleResponse);
      else
         _logHelper.WriteLog("No scale detected");

      DisableDetectionMode();
      return scaleController;
   }

   protected override bool IsProperResponse(string scaleResponse)
   {
      //Mettler panda response: I2 A "PANDA  " 0 0 6
      if (scaleResponse.StartsWith("I2 A \"PANDA")
         || scaleResponse.StartsWith("I2 A \"PS7")
         || scaleResponse.StartsWith("I2 A \"BBA242")
         )
      {
         // The matching reply is kept so that IdentifyScaleFromResponse can pick the controller
         // after the connection closes.
         _scaleResponse = scaleResponse;
         return true;
      }
      return false;
   }

   /// <summary>
   /// The prefixes here cover all three accepted in IsProperResponse, so any accepted reply maps to
   /// a controller. For example, a reply starting with I2 A "PANDA gives
   /// MettlerToledoScaleController. Any other string gives null.
   /// </summary>
   private IScaleController IdentifyScaleFromResponse(string scaleResponse)
   {
      IScaleController scaleController = null;

      if (scaleResponse.StartsWith("I2 A \"PANDA")
         || scaleResponse.StartsWith("I2 A \"PS7"))
      {
         scaleController = new MettlerToledoScaleController(_scaleConnection, _logHelper.LoggingEnabled);

      }
      else if (scaleResponse.StartsWith("I2 A \"BBA242"))
      {   
         scaleController = new MettlerToledoBBA242ScaleController(_scaleConnection, _logHelper.LoggingEnabled);
      }

      return scaleController;
   }

}
}
