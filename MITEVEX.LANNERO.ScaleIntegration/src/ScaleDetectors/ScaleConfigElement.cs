/*
 * Maps one scale entry of the configuration. It has required name and scaleDetectorFactoryType
 * attributes, and its connection elements sit directly inside it as a default collection. The
 * three properties are declared once in a static constructor and handed to the configuration
 * system through the Properties override, so every instance shares the same definitions.
 */
using System.Configuration;

namespace MITEVEX.LANNERO.ScaleIntegration.ScaleDetectors
{
   /// <summary>
   /// Configuration Element to hold an element for each scale. This contains a connection
   /// collection and has a property for the Name and the Scale ScaleControllerType
   /// </summary>
   public class ScaleConfigElement : ConfigurationElement
   {
      private static ConfigurationProperty _propName;
      private static ConfigurationProperty _propScaleDeviceType;
      private static ConfigurationProperty _propCollection;
      
      private static ConfigurationPropertyCollection _properties;

      static ScaleConfigElement()
      {
         _propName = new ConfigurationProperty(
            "name",
            typeof (string),
            null,
            ConfigurationPropertyOptions.IsRequired);

         _propScaleDeviceType = new ConfigurationProperty(
            "scaleDetectorFactoryType",
            typeof(string),
            null,
            ConfigurationPropertyOptions.IsRequired);

         // An empty property name together with IsDefaultCollection means connection elements are
         // written straight inside the scale element, with no wrapping tag.
         _propCollection = new ConfigurationProperty(
            "",
            typeof(ConnectionConfigCollection),
             null,
            ConfigurationPropertyOptions.IsDefaultCollection |
            ConfigurationPropertyOptions.IsRequired);         

         _properties = new ConfigurationPropertyCollection();
         _properties.Add(_propName);
         _properties.Add(_propScaleDeviceType);
         _properties.Add(_propCollection);
      }

      public string Name
      {
         get { return (string)base[_propName]; }
         set { base[_propName] = value; }
      }

      /// <summary>
      /// Backed by the scaleDetectorFactoryType attribute. ScaleDetectorFactory creates this type
      /// as a factory, while ConfigurationScaleDetector creates it as a controller.
      /// </summary>
      public string ScaleDetectorFactoryType
      {
         get { return (string)base[_propScaleDeviceType]; }
         set { base[_propScaleDeviceType] = value; }
      }

      public ConnectionConfigCollection ConnectionConfigCollection
      {
         get { return (ConnectionConfigCollection)base[_propCollection]; }
      }

      /// <summary>
      /// Returning the static collection means only these three properties are read or written for
      /// the element.
      /// </summary>
      protected override ConfigurationPropertyCollection Properties
      {
         get { return _properties; }
      }
   }
}
