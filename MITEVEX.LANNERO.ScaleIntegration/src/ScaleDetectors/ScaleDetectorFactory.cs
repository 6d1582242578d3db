/*
 * Finds a working scale from the "Scales" section. The static GetScaleController first tries the
 * saved active scale and connection: it creates that scale's factory subclass by type name and
 * probes one connection built from the stored string. If that gives nothing, it walks every scale
 * and every connection element, and each subclass expands a serial-port element into one
 * connection per COM port. The first success is written back to the exe configuration as the new
 * active scale and connection. Logging settings live in static fields that each call of the static
 * method sets, and the subclasses read them.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO.Ports;
using System.Reflection;
using System.Text.RegularExpressions;
using MITEVEX.LANNERO.Logging;
using MITEVEX.LANNERO.ScaleIntegration.ScaleConnections;
using MITEVEX.LANNERO.ScaleIntegration.ScaleControllers;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleDetectors
{

public abstract class ScaleDetectorFactory
{

#region Constants
   /// <summary>
   /// GetScaleConnections builds candidates only for elements whose ConnectionType equals this
   /// value; any other type gives an empty list, so that element finds no scale.
   /// </summary>
   private const string SERIAL_PORT = "SerialPort";
   private const string SCALE_CONFIGURATION_SECTION_NAME = "Scales";
#endregion
#region Member Variables
   /// <summary>
   /// Captures the value after "PortName=" up to the next comma or the end of the string, allowing
   /// one non-word character on each side. Example: "PortName=COM1,BaudRate=9600" captures "COM1",
   /// and so does "BaudRate=9600,PortName=COM1".
   /// </summary>
   private static readonly Regex _matchPortName = new Regex("PortName\\s*=\\s*(\\W?\\w+\\W?)(,|$)");
   /// <summary>
   /// These fields are static and are set by GetScaleController(bool) before any factory subclass
   /// is created. GetScaleConnections writes through _logHelper, so it needs that entry point to
   /// have run first.
   /// </summary>
   protected static bool _loggingEnabled;
   protected static LogHelper _logHelper = null;
#endregion

   /// <summary>
   /// In the shown subclasses, the element overload probes every candidate and records the winning
   /// connection string on the element, while the other probes one ready connection.
   /// </summary>
   public abstract IScaleController GetScaleController(ConnectionConfigElement connectionConfigElement);
   public abstract IScaleController GetScaleController(IScaleConnection scaleConnection);

   /*
   ** If the ActiveScaleName is not set in the configuration file,
     then loops through each ScaleConfigElement to find a connection
     that matches.
   */
   public static IScaleController GetScaleController(bool loggingEnabled)
   {
      _logHelper = new LogHelper(loggingEnabled, Category.Scales);
      _loggingEnabled = loggingEnabled;
      var section = ConfigurationManager.GetSection(SCALE_CONFIGURATION_SECTION_NAME);
      IScaleController scaleController = null;
      string executingAssembly = Assembly.GetExecutingAssembly().ToString();

      // This is a direct cast: a section of another type throws InvalidCastException, and a
      // missing section leaves null, so the property access below throws outside the catch.
      var configuration = (ScaleConfigurationSettings) section;

      //Try connecting to the Active Scale as per the xml configuration
      try
      {
         // If either attribute is empty, the active-scale attempt is skipped and the full search
         // runs.
         if (configuration.ActiveScaleName != string.Empty && configuration.ActiveConnection != string.Empty)
         {
            var activeScaleConfigElement = configuration.ScaleConfigCollection[configuration.ActiveScaleName];
            var activeConnectionConfigElement = activeScaleConfigElement.ConnectionConfigCollection[configuration.ActiveConnection];

            // The two-argument CreateInstance needs a public parameterless constructor on the
            // factory type.
            var activeScaleDetectorFactory =
               (ScaleDetectorFactory)Activator.CreateInstance(executingAssembly, activeScaleConfigElement.ScaleDetectorFactoryType)
                  .Unwrap();

            _logHelper.WriteLog("Detecting Active Scale...");
            _logHelper.WriteLog("Connection: " + activeConnectionConfigElement.ConnectionString);

            var activeScaleConnection = GetActiveScaleConnection(activeConnectionConfigElement);
            scaleController = activeScaleDetectorFactory.GetScaleController(activeScaleConnection);
         }
      }
      catch (ScaleConnectionException e)
      {
         // Only ScaleConnectionException is absorbed here, and it falls through to the full
         // search; other errors, such as a bad type name, reach the caller.
         _logHelper.WriteLog("Error while detecting active scale");
         _logHelper.LogException(e);
      }

      if (scaleController != null)
      {
         // A saved active scale that answers is returned without rewriting the configuration file.
         return scaleController;
      }

      //If Active Scale has not been set loop through all scales identified in the configuration file
      foreach (ScaleConfigElement scaleConfig in configuration.ScaleConfigCollection)
      {
         string scaleDetectorFactoryType = scaleConfig.ScaleDetectorFactoryType;
         var scaleDetectorFactory = (ScaleDetectorFactory)Activator.CreateInstance(executingAssembly, scaleDetectorFactoryType).Unwrap();

         foreach (ConnectionConfigElement connectionConfig in scaleConfig.ConnectionConfigCollection)
         {
            scaleController = scaleDetectorFactory.GetScaleController(connectionConfig);
            if (scaleController != null)
            {
               // For serial-port elements the subclass has already overwritten
               // connectionConfig.ConnectionString with the working port, so that string is what
               // gets saved.
               UpdateActiveScaleNameInConfiguration(scaleConfig.Name, connectionConfig);
               return scaleController;
            }
         }
      }
      // Still null here when no configured scale answered.
      return scaleController;
   }

   /// <summary>
   /// Builds one connection per COM port. Each gets the configured string with its PortName value
   /// swapped. For example, with ports COM1 and COM3 and "PortName=COM9,BaudRate=9600", it yields
   /// "PortName=COM1,BaudRate=9600" and "PortName=COM3,BaudRate=9600". Port names not starting with
   /// COM, in any case, are logged and skipped.
   /// </summary>
   protected List<IScaleConnection> GetScaleConnections(ConnectionConfigElement connectionConfigElement)
   {
      var scaleConnections = new List<IScaleConnection>();
      string executingAssembly = Assembly.GetExecutingAssembly().ToString();

      if (connectionConfigElement.ConnectionType == SERIAL_PORT)
      {
         foreach (string portName in SerialPort.GetPortNames())
         {
            _logHelper.WriteLog("Port: " + portName);
            if (portName.StartsWith("COM", StringComparison.OrdinalIgnoreCase))
            {
               string connectionString = connectionConfigElement.ConnectionString;
               connectionString = ReplaceSerialPortConnectionStringWithPortName(connectionString, portName);

               object[] args = new object[] { connectionString };
               _logHelper.WriteLog("ConnectionString: " + connectionString);
               var scaleConnection = (IScaleConnection)Activator.CreateInstance(
                  executingAssembly, connectionConfigElement.Type, false, BindingFlags.Default, null, args, null, null).Unwrap();
               
               scaleConnections.Add(scaleConnection);
            }
         }
      }
      return scaleConnections;
 }

   /// <summary>
   /// The captured group can include one non-word character on each side. For example,
   /// "PortName='COM9'" captures "'COM9'", which becomes "PortName=COM3" for port COM3.
   /// String.Replace changes every occurrence of the captured text anywhere in the string. With no
   /// match, the string is returned unchanged.
   /// </summary>
   private static string ReplaceSerialPortConnectionStringWithPortName(string connectionString, string portName)
   {
      var matches = _matchPortName.Matches(connectionString);
      if (matches.Count != 0)
      {
         foreach (Match match in matches)
         {
            connectionString = connectionString.Replace(match.Groups[1].Value, portName);
         }
      }
      return connectionString;
   }

   /// <summary>
   /// activeConnection is set to the element's ConnectionType, and that same value is the key used
   /// to find the element. This way, later lookups by ActiveConnection reach the element whose
   /// string is updated here.
   /// </summary>
   private static void UpdateActiveScaleNameInConfiguration(string activeScaleName, ConnectionConfigElement activeConnectionConfigElement)
   {
      //reset selected scale in config file
      var configFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
      var configSection = configFile.GetSection(SCALE_CONFIGURATION_SECTION_NAME) as ScaleConfigurationSettings;

      // If the exe configuration has no such section, nothing is changed but Save still runs.
      if (configSection != null)
      {
         configSection.ActiveScaleName = activeScaleName;
         configSection.ActiveConnection = activeConnectionConfigElement.ConnectionType;
         var activeScaleConfigElement = configSection.ScaleConfigCollection[activeScaleName];
         var savedConnectionConfigElement = activeScaleConfigElement.ConnectionConfigCollection[activeConnectionConfigElement.ConnectionType];
         savedConnectionConfigElement.ConnectionString = activeConnectionConfigElement.ConnectionString;
      }

      // Modified mode writes only changed values. RefreshSection makes the next GetSection re-read
      // the file, so the next call tries the newly saved scale first.
      configFile.Save(ConfigurationSaveMode.Modified);
      ConfigurationManager.RefreshSection(SCALE_CONFIGURATION_SECTION_NAME);
   }

   /// <summary>
   /// The saved connection string is used unchanged, with no port scan, and the connection type
   /// must have a constructor taking that single string.
   /// </summary>
   private static IScaleConnection GetActiveScaleConnection(ConnectionConfigElement connectionConfigElement)
   {
      IScaleConnection scaleConnection = null;
      object[] args = new object[] { connectionConfigElement.ConnectionString };
      scaleConnection =
         (IScaleConnection)Activator.CreateInstance(Assembly.GetExecutingAssembly().ToString(), connectionConfigElement.Type,
         false, BindingFlags.Default, null, args, null, null).Unwrap();

      return scaleConnection;
   }

}
}
