/*
 * Defines the "Scales" section with required activeScale and activeConnection attributes and the
 * scale elements as a default collection. The Get methods first find the active scale element by
 * ActiveScaleName. GetScaleConnectionString and GetTypeNameOfActiveConnection then use
 * ActiveConnection as the key into that scale's connections. They return the connection string,
 * the connection type name or the scale's scaleDetectorFactoryType.
 */
using System.Configuration;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleDetectors
{
/// <summary>
/// Configuration section for the scale coniguration. Determines which scale to connect to based on what is established as the
/// active scale.
/// </summary>

public class ScaleConfigurationSettings : ConfigurationSection
{
   private static ConfigurationProperty _activeScaleName;
   private static ConfigurationProperty _activeConnectionName;
   private static ConfigurationProperty _propScales;
   private static ConfigurationPropertyCollection _properties;

   static ScaleConfigurationSettings()
   {
      _activeScaleName = new ConfigurationProperty("activeScale", typeof(string), null, ConfigurationPropertyOptions.IsRequired);
      _activeConnectionName = new ConfigurationProperty("activeConnection", typeof(string), null, ConfigurationPropertyOptions.IsRequired);
      // The empty name with IsDefaultCollection lets scale elements appear directly inside the
      // section element.
      _propScales = new ConfigurationProperty("", typeof(ScaleConfigCollection), null, ConfigurationPropertyOptions.IsDefaultCollection | ConfigurationPropertyOptions.IsRequired);

      _properties = new ConfigurationPropertyCollection();
      _properties.Add(_activeScaleName);
      _properties.Add(_activeConnectionName);
      _properties.Add(_propScales);
   }

   //Indicates where we can save changes to this configuration
   public override bool IsReadOnly()
   {
      // Returning false lets UpdateActiveScaleNameInConfiguration change ActiveScaleName and
      // ActiveConnection and then save the file.
      return false;
   }

   public string ActiveScaleName
   {
      get { return (string)base[_activeScaleName]; }
      set { base[_activeScaleName] = value; }
   }

   public string ActiveConnection
   {
      get { return (string)base[_activeConnectionName]; }
      set { base[_activeConnectionName] = value; }
   }

   public ScaleConfigCollection ScaleConfigCollection
   {
      get
      {
         return (ScaleConfigCollection)base[_propScales];
      }
   }

   protected override ConfigurationPropertyCollection Properties
   {
      get { return _properties; }
   }

   /// <summary>
   /// The two lookups by name are the same ones repeated in GetTypeNameOfActiveConnection, so both
   /// methods always resolve the same connection element.
   /// </summary>
   public string GetScaleConnectionString()
   {
      var activeScaleConfigElement = ScaleConfigCollection[ActiveScaleName];
      var activeConnectionConfigElement = activeScaleConfigElement.ConnectionConfigCollection[ActiveConnection];
      return activeConnectionConfigElement.ConnectionString;
   }

   /// <summary>
   /// Type is the class name that is created by reflection as the IScaleConnection.
   /// </summary>
   public string GetTypeNameOfActiveConnection()
   {
      var configuredScale = ScaleConfigCollection[ActiveScaleName];
      var configuredConnectionConfigElement = configuredScale.ConnectionConfigCollection[ActiveConnection];
      return configuredConnectionConfigElement.Type;
   }

   /// <summary>
   /// Returns the scale's scaleDetectorFactoryType value, not a type taken from a connection
   /// element.
   /// </summary>
   public string GetActiveScaleDeviceType()
   {
      var activeScaleConfigElement = ScaleConfigCollection[ActiveScaleName];
      return activeScaleConfigElement.ScaleDetectorFactoryType;
   }
}
}
