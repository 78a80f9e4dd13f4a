/*
 * Reports file transfers for a session: session_id, token and proxy_topic go into the query
 * string, while GetBody returns the list of FileDetail entries. FileDetail copies each
 * FileTransferLogDetail field into a JSON-named property, and ToList maps a whole list in order.
 */
using Newtonsoft.Json;
using RemotePC.Common;
using System.Collections.Generic;
using System.Text;

namespace RemotePCSuite.Model
{
    public class LogFileTransfer : BaseInput
    {
        [JsonProperty("session_id")]
        public string SessionId { get; set; }

        [JsonProperty("token")]
        public string Token { get; set; }

        [JsonProperty("proxy_topic")]
        public string ProxyTopic { get; set; }

        /// <summary>
        /// No constructor sets Files, so GetBody returns null until a list is assigned.
        /// </summary>
        [JsonProperty("files")]
        public List<FileDetail> Files { get; set; }

        public override string ToString()
        {
            var result = new StringBuilder();
            result.AppendFormat("session_id={0}", GetUrlEncodedString(SessionId));
            result.Append("&");
            result.AppendFormat("token={0}", GetUrlEncodedString(Token));
            result.Append("&");
            result.AppendFormat("proxy_topic={0}", GetUrlEncodedString(ProxyTopic));
            AppendExtraParams(result);
            return result.ToString();
        }

        /// <summary>
        /// Only the list is returned, not this object, so the query fields are not repeated in the
        /// body.
        /// </summary>
        public override object GetBody()
        {
            return Files;
        }
    }

    public class FileDetail
    {
        [JsonProperty("file_name")]
        public string FileName { get; set; }

        [JsonProperty("file_size")]
        public string FileSize { get; set; }

        [JsonProperty("transferred_size")]
        public string TransferredSize { get; set; }

        [JsonProperty("transfer_type")]
        public string TransferType { get; set; }

        [JsonProperty("transfer_status")]
        public string TransferStatus { get; set; }

        [JsonProperty("viewer_type")]
        public string ViewerType { get; set; }

        [JsonProperty("machine_id")]
        public string MachineId { get; set; }

        [JsonProperty("host_name")]
        public string HostName { get; set; }

        [JsonProperty("host_ip")]
        public string HostIp { get; set; }

        [JsonProperty("viewer_name")]
        public string ViewerName { get; set; }

        /// <summary>
        /// Copies ten fields one to one; a null detail throws NullReferenceException on the first
        /// field access.
        /// </summary>
        public FileDetail(FileTransferLogDetail detail)
        {
            FileName = detail.file_name;
            FileSize = detail.file_size;
            HostIp = detail.host_ip;
            HostName = detail.host_name;
            MachineId = detail.machine_id;
            TransferredSize = detail.transferred_size;
            TransferStatus = detail.transfer_status;
            TransferType = detail.transfer_type;
            ViewerName = detail.viewer_name;
            ViewerType = detail.viewer_type;
        }

        /// <summary>
        /// Keeps both order and count: three log entries give three FileDetail objects in the same
        /// order. A null list throws, and an empty list gives an empty result.
        /// </summary>
        public static List<FileDetail> ToList(List<FileTransferLogDetail> files)
        {
            List<FileDetail> details = new List<FileDetail>();
            files.ForEach(f =>
            {
                details.Add(new FileDetail(f));
            });
            return details;
        }
    }
}
