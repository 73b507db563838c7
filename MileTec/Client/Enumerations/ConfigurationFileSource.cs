namespace BriraRa.MileTec.Client.Enumerations
{
    /// <summary>
    /// Who last sent a configuration file to the MileTec server.
    /// </summary>
    public enum ConfigurationFileSource
    {
        Unknown = 0,
        /// <summary>Uploaded from the configurator.</summary>
        Configurator = 1,
        /// <summary>Sent by the device itself, with its data files.</summary>
        Device = 2,
    }
}
