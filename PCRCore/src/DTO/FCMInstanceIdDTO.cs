/*
 * Mutable ID holder. Its parameterless constructor and [JsonConstructor] let Newtonsoft.Json build
 * it either way.
 */
using Newtonsoft.Json;

namespace PCRCore.DTO
{
    public class FCMInstanceIdDTO
    {

        public string ID { get; set; }

        public FCMInstanceIdDTO() { }

        [JsonConstructor]
        public FCMInstanceIdDTO(string iD)
        {
            ID = iD;
        }
    }
}
