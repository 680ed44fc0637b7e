/*
 * Plain data record with an instance id, a name, a URL, four folder paths and an online flag.
 */
namespace MiveDor.Converter.Common {
    public class SkylineWebsite {
        public System.Guid SkylineInstanceId;

        public string Name;

        public string URL;

        public string UploadFolder;

        public string DocumentsFolder;

        public string ErrorsFolder;

        public string DriverFolder;

        public bool Online;
    }
}
