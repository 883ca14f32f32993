/*
 * Project record read from JSON. Newtonsoft.Json parses created_at into a DateTime, and name and
 * id map directly onto their properties.
 */
using Newtonsoft.Json;
using System;

namespace EvvaLio.Json
{
    /// <summary>
    /// Public, unlike the reply types.
    /// </summary>
    public class Project
    {
        [JsonProperty("created_at")]
        public DateTime CreationTime { get; set; }

        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("id")]
        public int Id { get; set; }
    }
}
