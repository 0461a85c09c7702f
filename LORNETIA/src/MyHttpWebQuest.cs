/*
 * Sends HTTP POST requests and returns the server's reply as UTF-8 text. One method form-encodes a
 * single string under the field "data" with a 20-second timeout. The other streams a file from
 * disk as a multipart part named "upload" with a 60-second timeout. Both methods are static and
 * share no state.
 */
using System;
using System.Text;
using System.Net;
using System.IO;

namespace LORNETIA
{
    class MyHttpWebQuest
    {
        public static string httpRequest(string url, string sdata)
        {
            HttpWebRequest request = WebRequest.Create(url) as HttpWebRequest;
            request.Method = "POST";
            string responseText = string.Empty;

            // The value is percent-encoded as UTF-8 first, so the body is pure ASCII and the ASCII
            // byte count below matches what is sent.
            string str_data = "data=" + System.Web.HttpUtility.UrlEncode(sdata, Encoding.UTF8);
            byte[] data2 = Encoding.ASCII.GetBytes(str_data);
            request.ContentType = "application/x-www-form-urlencoded";
            // ContentLength is the encoded byte count, for example sdata "a b" becomes "data=a+b",
            // which is 8 bytes.
            request.ContentLength = data2.Length;
            request.Timeout = 20000;

            try
            {
                using (Stream writer = request.GetRequestStream())
                {
                    writer.Write(data2, 0, data2.Length);
                    writer.Close();
                }
                HttpWebResponse response = request.GetResponse() as HttpWebResponse;

                //post请求后的响应
                using (Stream respStream = response.GetResponseStream())
                {
                    StreamReader respStreamReader = new StreamReader(respStream, Encoding.UTF8);
                    responseText = respStreamReader.ReadToEnd();
                    respStream.Close();
                    respStreamReader.Close();
                }
                response.Close();
            }
            catch (Exception)
            {
                // Any failure, including a timeout or an error status that GetResponse throws,
                // yields this fixed message instead of an exception, so callers tell failure apart
                // only by comparing the returned text.
                responseText = "网络异常";
            }

            // Trimming applies to both the server reply and the fixed message.
            responseText = responseText.Trim();
            return responseText;
        }

        public static string UploadRequest(string url, string filePath)
        {
            string responseText = "";
            // The hex form of the current tick count gives a boundary that varies from call to
            // call.
            string boundary = DateTime.Now.Ticks.ToString("x"); //分隔符
            HttpWebRequest webrequest = (HttpWebRequest)WebRequest.Create(new Uri(url));
            webrequest.Method = "POST";
            webrequest.AllowWriteStreamBuffering = false; //禁用缓冲
            webrequest.Timeout = 60000;
            webrequest.ContentType = "multipart/form-data; boundary=" + boundary;
            //文件
            FileStream fileStream = new FileStream(filePath, System.IO.FileMode.Open, FileAccess.Read);
            System.IO.BinaryReader r = new System.IO.BinaryReader(fileStream);

            string strHeaders = string.Format("--" + boundary + "\r\n" + "Content-Disposition: form-data; name=\"upload\"; filename=\"{0}\"\r\nContent-Type: {1}\r\n\r\n", Path.GetFileName(filePath), "application/octet-stream");
            //请求流
            byte[] header = System.Text.Encoding.UTF8.GetBytes(strHeaders);// 标头信息
            byte[] footer = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n"); // 结束
            // With write buffering off, the declared length must equal the bytes actually written,
            // for example a 10000-byte file, 150-byte header and 23-byte footer give 10173.
            long length = fileStream.Length + header.Length + footer.Length;
            webrequest.ContentLength = length;
            try
            {
                //每次上传4k
                int bufferLength = 4096;
                byte[] buffer = new byte[bufferLength];
                //已上传的字节数  
                long offset = 0;
                // The first chunk is read before the stream opens, and the loop ends when Read
                // returns 0 at end of file.
                int size = r.Read(buffer, 0, bufferLength);
                Stream postStream = webrequest.GetRequestStream();
                //发送请求头部消息  
                postStream.Write(header, 0, header.Length);
                while (size > 0)
                {
                    postStream.Write(buffer, 0, size);
                    offset += size;
                    size = r.Read(buffer, 0, bufferLength);
                }

                //添加尾部边界  
                postStream.Write(footer, 0, footer.Length);
                postStream.Close();
                using (HttpWebResponse httpWebResponse = (HttpWebResponse)webrequest.GetResponse())
                {
                    StreamReader reader = new StreamReader((httpWebResponse).GetResponseStream(), Encoding.UTF8);
                    responseText = reader.ReadToEnd();
                    httpWebResponse.Close();
                    reader.Close();
                }
            }
            catch (Exception)
            {
                
            }
            finally
            {
                // The file is closed whether or not the upload succeeds, and after a failure the
                // method returns an empty string.
                fileStream.Close();
                r.Close();
            }
            return responseText;
        }
    }
}
