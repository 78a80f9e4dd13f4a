/*
 * Carries one file transfer record, with every value as a string; the snake_case property names
 * serve directly as JSON keys, so a serialized record matches one entry of the file transfer log
 * body.
 */
namespace RemotePC.Common
{
    public class FileTransferLogDetail
    {
        public string file_name { get; set; }

        public string file_size { get; set; }

        public string host_ip { get; set; }

        public string host_name { get; set; }

        public string machine_id { get; set; }

        public string transferred_size { get; set; }

        public string transfer_status { get; set; }

        public string transfer_type { get; set; }

        public string viewer_name { get; set; }

        public string viewer_type { get; set; }
    }
}
