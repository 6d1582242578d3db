/*
 * Builds a scale controller purely from the "Scales" configuration section, with no probing of
 * devices. It reads the active connection's type name and connection string and creates that
 * connection by reflection with the string as its only constructor argument. It then creates the
 * active scale's configured type by reflection, passing the connection and the logging flag. A
 * ScaleNotInGramsException passes out unchanged, and every other failure is wrapped in
 * NoScaleFoundException.
 */
using System;
using System.Configuration;
using System.Reflection;
using MITEVEX.LANNERO.ScaleIntegration.ScaleConnections;
using MITEVEX.LANNERO.ScaleIntegration.ScaleControllers;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleDetectors
{
public class ConfigurationScaleDetector : IScaleDetector
{
   private const string NO_SCALE_FOUND_MESSAGE = "No Scale found";
   private const string SCALE_NOT_SET_TO_GRAMS = "Scale not set to grams";
   private const string SCALES = "Scales";

   public IScaleController GetScaleController()
   {
      return GetScaleController(false);
   }

   public IScaleController GetScaleController(bool loogingEnabled)
   {
      IScaleController scaleController;
      try
      {
         // If the section is missing or of another type, the as-cast yields null, and the method
         // calls below then throw; the general catch turns that into NoScaleFoundException.
         object section = ConfigurationManager.GetSection(SCALES)as ScaleConfigurationSettings;
         string executingAssembly = Assembly.GetExecutingAssembly().ToString();
         string scaleDeviceType = ((ScaleConfigurationSettings)section).GetTypeNameOfActiveConnection();
         string connectionString = ((ScaleConfigurationSettings)section).GetScaleConnectionString();

         object[] args = new object[] { connectionString };

         // Type names are resolved in this assembly, so the configured name must be a full type
         // name there with a constructor taking one string.
         var scaleConnection = (IScaleConnection)Activator.CreateInstance(executingAssembly, scaleDeviceType,
            false, BindingFlags.Default, null, args, null, null).Unwrap();

         // Here the scaleDetectorFactoryType value is used as a controller type, which must have a
         // constructor taking the connection and a bool.
         var controllerTypeName = ((ScaleConfigurationSettings)section).GetActiveScaleDeviceType();
         object[] controllerArgs = new object[] { scaleConnection, loogingEnabled };
         scaleController = (IScaleController)Activator.CreateInstance(executingAssembly, controllerTypeName,
            false, BindingFlags.Default, null, controllerArgs, null, null).Unwrap();
      }
      catch (ScaleNotInGramsException)
      {
         throw;         
      }
      catch (Exception exception)
      {
         throw new NoScaleFoundException(NO_SCALE_FOUND_MESSAGE, exception);
      }
      return scaleController;
   }
}
}
