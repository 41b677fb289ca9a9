// Stand-in for the maker's licence client, which is not to be had. It stands in for a licence
// server and so always refuses: the licence data is restricted from the start and stays so.
namespace LicenceModule
{
    public interface ILicenceModule
    {
        bool ICheckLicenceInitial(string version, string productCode, string description);
        void IReleaseLicence();
    }

    public struct LicenceStruct
    {
        public string ProductVersion;
        public string ServerStatus;
        public bool Restricted;
    }

    public class LicenceModule : ILicenceModule
    {
        public static LicenceStruct CurrentLicenceData = new LicenceStruct { ProductVersion = "", ServerStatus = "Not licensed", Restricted = true };

        public bool ICheckLicenceInitial(string version, string productCode, string description)
        {
            CurrentLicenceData.ProductVersion = version;
            CurrentLicenceData.ServerStatus = "Licence refused";
            CurrentLicenceData.Restricted = true;
            return false;
        }

        public void IReleaseLicence()
        {
        }
    }
}
