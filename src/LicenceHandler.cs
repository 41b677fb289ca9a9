/*
 * Wraps an external licence module: CheckLicence passes this assembly's version, a fixed product
 * code and a description to the module's initial check, and ReleaseLicence hands the licence back.
 * Each call creates its own module instance.
 */
using System.Reflection;
using System;
using SimpleLogger;
using LicenceModule;
using static LicenceModule.LicenceModule;

namespace TorlaNex
{
    public class LicenceHandler
    {
        public static LicenceStruct CurrentLicenceData => LicenceModule.LicenceModule.CurrentLicenceData;

        public static bool CheckLicence()
        {
            try
            {
                ILicenceModule myLicence = new LicenceModule.LicenceModule();
                var assemblyVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                var productCode = "TorlaNex";
                var productDescription = "TorlaNex Song Projection";
                var initialised = myLicence.ICheckLicenceInitial(assemblyVersion, productCode, productDescription);
                return initialised;
            }
            catch (Exception ex)
            {
                // Any failure, including an unreadable assembly version, is logged and reported as
                // an unlicensed result instead of being thrown.
                SimpleLog.Error("Licence checking failed. " + ex.Message, true);
                return false;
            }
        }

        public static void ReleaseLicence()
        {
            ILicenceModule myLicence = new LicenceModule.LicenceModule();
            myLicence.IReleaseLicence();
        }
    }
}
