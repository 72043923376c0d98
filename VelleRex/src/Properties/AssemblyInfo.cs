// log4net reads its configuration from VelleRex.exe.config when App.Logger first asks for a logger.
[assembly: log4net.Config.XmlConfigurator(Watch = false)]
