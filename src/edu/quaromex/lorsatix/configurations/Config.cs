/*
 * Loads an XML configuration from a file path through a commons-configuration builder. If loading
 * fails, the stack trace is printed and config stays null.
 */
namespace edu.quaromex.lorsatix.configurations
{
    using java.io;
    using org.apache.commons.configuration;

    public class Config : object
    {
        /// <summary>
        /// Subclasses read settings from this field, which is null when the build threw.
        /// </summary>
        internal XMLConfiguration config;

        public Config(string configFile)
        {
            this.config = null;
            DefaultConfigurationBuilder builder = new DefaultConfigurationBuilder();
            builder.setFile(new File(configFile));
            try
            {
                this.config = builder.getConfiguration(true);
            }
            catch (ConfigurationException exception)
            {
                exception.printStackTrace();
            }
        }
    }
}
