/*
 * Sends snapshot requests to an Axis camera's image.cgi endpoint over HTTP and returns the JPEG
 * bytes. The constructor fixes the base address and the optional Basic authorization once, and
 * every GetJpgImage overload reuses that client. The overloads differ only in the form fields they
 * post.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;

namespace TxObjects.Scaling.Hardware.Cameras.Axis.Api
{
    public class AxisScaleCameraApi
    {
        private readonly HttpClient _client;

        public AxisScaleCameraApi(Credentials credentials)
        {
            // The cookie container keeps cookies that the camera sets and sends them back on later
            // requests from this client.
            var handler = new HttpClientHandler
            {
                CookieContainer = new CookieContainer()
            };

            Uri.TryCreate(credentials.ApiUrl, UriKind.Absolute, out var baseAddress);

            // Passing false means disposing the client does not dispose the handler.
            _client = new HttpClient(handler, false)
            {
                BaseAddress = baseAddress
            };

            // Authorization is added only for a non-blank username. It is the Base64 encoding of
            // "username:password" and goes on every request.
            if (!string.IsNullOrWhiteSpace(credentials.Username))
            {
                _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Basic",
                    Convert.ToBase64String(Encoding.ASCII.GetBytes($"{credentials.Username}:{credentials.Password}")));
            }
        }

        /// <summary>
        /// Posts an empty form, so the camera applies its own defaults for every option.
        /// </summary>
        public async Task<byte[]> GetJpgImage()
        {
            using (var content = new FormUrlEncodedContent(new List<KeyValuePair<string, string>>()))
            using (var response = await _client.PostAsync("axis-cgi/jpg/image.cgi", content))
            {
                // A non-2xx status throws HttpRequestException instead of returning bytes.
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsByteArrayAsync();
            }
        }

        public async Task<byte[]> GetJpgImage(CameraConfig options)
        {
            var keyValuePairs = new List<KeyValuePair<string, string>>();
            // Each non-null CameraConfig property becomes a lower-cased form field, so Compression
            // 20 is sent as "compression=20".
            foreach (var property in options.GetType().GetProperties())
            {
                if (property.GetValue(options) != null)
                    keyValuePairs.Add(new KeyValuePair<string, string>(property.Name.ToLower(), property.GetValue(options).ToString()));
            }
            using (var content = new FormUrlEncodedContent(keyValuePairs))
            using (var response = await _client.PostAsync("axis-cgi/jpg/image.cgi", content))
            {
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsByteArrayAsync();
            }
        }

        public async Task<byte[]> GetJpgImage(CameraConfig options, string text)
        {
            var keyValuePairs = new List<KeyValuePair<string, string>>();
            foreach (var property in options.GetType().GetProperties())
            {
                // Any TextString in the config is skipped, and the text argument is sent as
                // "textstring" in its place. The text appears on the image only when the config's
                // Text is 1.
                if (property.GetValue(options) != null && !property.Name.Equals("TextString", StringComparison.OrdinalIgnoreCase))
                    keyValuePairs.Add(new KeyValuePair<string, string>(property.Name.ToLower(), property.GetValue(options).ToString()));
            }
            keyValuePairs.Add(new KeyValuePair<string, string>("textstring", text));
            using (var content = new FormUrlEncodedContent(keyValuePairs))
            using (var response = await _client.PostAsync("axis-cgi/jpg/image.cgi", content))
            {
                response.EnsureSuccessStatusCode();
                return await response.Content.ReadAsByteArrayAsync();
            }
        }

    }
}
