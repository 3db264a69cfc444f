namespace Zenlavo.Service
{
    using System;
    using System.Collections;
    using System.Configuration.Install;
    using System.ServiceProcess;

    /// <summary>
    /// A standard base to use for ZENLAVO Service installers.
    /// </summary>
    public abstract class BaseZenlavoInstaller : Installer
    {
        #region Constants and Fields

        /// <summary>
        /// Holds the name of the service key in state saver.
        /// </summary>
        public const string NAME_KEY = "servicename";

        /// <summary>
        /// Installer for the service.
        /// </summary>
        private readonly ServiceInstaller _serviceInstaller;

        /// <summary>
        /// Installer for the service process.
        /// </summary>
        private readonly ServiceProcessInstaller _processInstaller;

        /// <summary>
        /// Service name with no special changes.
        /// </summary>
        private string _baseServiceName;

        /// <summary>
        /// When the service is to be installed with a post fixed name this holds the fix to be appended.
        /// </summary>
        private string _postFix;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Constructs a new installer.
        /// </summary>
        public BaseZenlavoInstaller()
        {
            // Both installers go into Installers, so installing and uninstalling register the
            // process account and the service together.
            _processInstaller = new ServiceProcessInstaller();
            _serviceInstaller = new ServiceInstaller();
            // These are placeholder defaults, and derived installers replace them through the
            // protected setters.
            _baseServiceName = "[Service Name]";

            // Set default values
            _processInstaller.Account = ServiceAccount.LocalSystem;
            _serviceInstaller.Description = "[Description Here]";
            _serviceInstaller.StartType = ServiceStartMode.Automatic;

            Installers.Add(_processInstaller);
            Installers.Add(_serviceInstaller);

            _postFix = "";
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the service account.
        /// </summary>
        public ServiceAccount ServiceAccount
        {
            get
            {
                return _processInstaller.Account;
            }

            protected set
            {
                _processInstaller.Account = value;
            }
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        public string Description
        {
            get
            {
                return _serviceInstaller.Description;
            }

            protected set
            {
                _serviceInstaller.Description = value;
            }
        }

        /// <summary>
        /// Gets or sets the startup mode.
        /// </summary>
        public ServiceStartMode ServiceStartMode
        {
            get
            {
                return _serviceInstaller.StartType;
            }

            protected set
            {
                _serviceInstaller.StartType = value;
            }
        }

        /// <summary>
        /// Gets or sets the Service Name
        /// </summary>
        public string BaseServiceName
        {
            get
            {
                return _baseServiceName;
            }

            protected set
            {
                _baseServiceName = value;
            }
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Installs or uninstalls based on command line options.
        /// </summary>
        /// <param name="args">
        /// Command Line Arguments.
        /// </param>
        /// <param name="installingAssemblyLocation">
        /// The full name of the installing assembly.
        /// </param>
        /// <returns>
        /// True if there were any command line handled!
        /// </returns>
        public static bool CommandLineInstall(string[] args, string installingAssemblyLocation)
        {
            // Returns true whenever any argument was given, even an unknown one that did nothing.
            // It returns false with no arguments or when install or uninstall throws.
            var result = false;
            try
            {
                if (args.Length > 0)
                {
                    if (args[0].ToLower() == "/i")
                    {
                        string postfix = null;
                        // A postfix is read only when there are exactly two arguments. It is
                        // passed to the installer as /servicename, which Install reads back
                        // through NAME_KEY.
                        if (args.Length == 2)
                        {
                            postfix = args[1].Replace("\"", string.Empty).Trim();
                        }

                        if (postfix != null)
                        {
                            ManagedInstallerClass.InstallHelper(
                                new[] { "/servicename=" + postfix, installingAssemblyLocation });
                        }
                        else
                        {
                            ManagedInstallerClass.InstallHelper(new[] { installingAssemblyLocation });
                        }

                        Console.WriteLine(@"Service installed");
                    }
                    else if (args[0].ToLower() == "/u")
                    {
                        ManagedInstallerClass.InstallHelper(new[] { "/u", installingAssemblyLocation });
                        Console.WriteLine(@"Service unistalled");
                    }

                    result = true;
                }
            }
            catch (Exception)
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Installs the service.
        /// </summary>
        /// <param name="stateSaver">
        /// The state saver.
        /// </param>
        public override void Install(IDictionary stateSaver)
        {
            // A postfix already set on the instance wins over the command line. Otherwise the
            // servicename parameter is used. For example, "Sms" with "A" gives "Sms-A".
            if (_postFix != null && _postFix.Length > 0)
            {
                _postFix = "-" + _postFix;
            }
            else
            {
                try
                {
                    // A missing parameter makes Trim throw a NullReferenceException, which the
                    // catch below turns into no postfix.
                    string sn = Context.Parameters[NAME_KEY].Trim();
                    if (sn != null && sn.Length > 0)
                    {
                        _postFix = "-" + sn;
                    }
                }
                catch (Exception)
                {
                    _postFix = "";
                }
            }

            _serviceInstaller.DisplayName = _baseServiceName + _postFix;
            _serviceInstaller.ServiceName = _baseServiceName + _postFix;

            // The final name is saved under NAME_KEY so that Uninstall can find a service
            // installed with a postfix.
            stateSaver.Add(NAME_KEY, _serviceInstaller.ServiceName);
            base.Install(stateSaver);
        }

        /// <summary>
        /// Uninstalls the service.
        /// </summary>
        /// <param name="savedState">
        /// The saved state.
        /// </param>
        public override void Uninstall(IDictionary savedState)
        {
            // This throws if the saved state has no NAME_KEY, for example when it came from a
            // different install.
            _serviceInstaller.ServiceName = savedState[NAME_KEY].ToString();
            base.Uninstall(savedState);
        }

        #endregion
    }
}
