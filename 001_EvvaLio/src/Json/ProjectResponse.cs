/*
 * Reply shape for project calls: a limit and count, errors as a list and warnings as an array.
 */
using Newtonsoft.Json;
using System.Collections.Generic;

namespace EvvaLio.Json
{
    internal class ProjectResponse
    {
        [JsonProperty("limit")]
        public int Limit { get; set; }

        [JsonProperty("count")]
        public int Count { get; set; }

        [JsonProperty("errors")]
        public List<string> Errors { get; set; }

        /// <summary>
        /// Nullable, so a reply without project_id leaves this null instead of 0.
        /// </summary>
        [JsonProperty("project_id")]
        public int? ProjectId { get; set; }

        [JsonProperty("warnings")]
        public string[] Warnings { get; set; }
    }
}
