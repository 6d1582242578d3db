/*
 * Gibertini version of ScaleDetectorFactory: it probes connections with GibertiniScaleDetector and
 * returns the first controller found, or null.
 */
using MITEVEX.LANNERO.ScaleIntegration.ScaleConnections;
using MITEVEX.LANNERO.ScaleIntegration.ScaleControllers;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleDetectors
{
public class GibertiniScaleDetectorFactory : ScaleDetectorFactory
{

   public override IScaleController GetScaleController(ConnectionConfigElement connectionConfigElement)
   {
      IScaleController scaleController = null;
      var scaleConnectionList = GetScaleConnections(connectionConfigElement);
      // Candidates are tried in list order, and the first non-null controller stops the loop; if
      // none answers, the method returns null.
      foreach (IScaleConnection scaleConnection in scaleConnectionList)
      {
         GibertiniScaleDetector gibertiniScaleDetector = new GibertiniScaleDetector(scaleConnection, _loggingEnabled);
         scaleController = gibertiniScaleDetector.GetScaleController();
         if (scaleController != null)
         {
            // Writing the working string back to the element lets the caller save the port that
            // actually answered.
            connectionConfigElement.ConnectionString = scaleConnection.ConnectionString;
            break;
         }
      }
      return scaleController;
   }
   /// <summary>
   /// Probes only the given connection, with no port scan.
   /// </summary>
   public override IScaleController GetScaleController(IScaleConnection scaleConnection)
   {
      var scaleDetector = new GibertiniScaleDetector(scaleConnection, _loggingEnabled);
      return scaleDetector.GetScaleController();
   }
}
}
