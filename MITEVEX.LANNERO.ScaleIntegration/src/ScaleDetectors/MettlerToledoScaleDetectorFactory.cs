/*
 * Mettler Toledo version of ScaleDetectorFactory: it probes connections with
 * MettlerToledoScaleDetector and returns the first controller found, or null.
 */
using MITEVEX.LANNERO.ScaleIntegration.ScaleConnections;
using MITEVEX.LANNERO.ScaleIntegration.ScaleControllers;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleDetectors
{
public class MettlerToledoScaleDetectorFactory : ScaleDetectorFactory
{

   public override IScaleController GetScaleController(ConnectionConfigElement connectionConfigElement)
   {
      IScaleController scaleController = null;
      var scaleConnectionList = GetScaleConnections(connectionConfigElement);
      // Each candidate connection gets a new detector, and the first non-null controller ends the
      // search.
      foreach (IScaleConnection scaleConnection in scaleConnectionList)
      {
         MettlerToledoScaleDetector mettlerToledoScaleDetector =
            new MettlerToledoScaleDetector(scaleConnection, _loggingEnabled);

         scaleController = mettlerToledoScaleDetector.GetScaleController();
         if (scaleController != null)
         {
            // The winning connection string is stored on the element so the base factory can write
            // it to the configuration file.
            connectionConfigElement.ConnectionString = scaleConnection.ConnectionString;
            break;
         }
      }

      return scaleController;
   }

   /// <summary>
   /// Probes one ready connection, as used for the saved active scale.
   /// </summary>
   public override IScaleController GetScaleController(IScaleConnection scaleConnection)
   {
      var scaleDetector = new MettlerToledoScaleDetector(scaleConnection, _loggingEnabled);
      return scaleDetector.GetScaleController();
   }
}
}
