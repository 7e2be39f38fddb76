/*
 * Mutable token holder. Its parameterless constructor and [JsonConstructor] let Newtonsoft.Json
 * build it either way.
 */
using Newtonsoft.Json;

namespace PCRCore.DTO
{
    public class FCMTokenDTO
    {
        public string Token { get; set; }

        public FCMTokenDTO() { }

        [JsonConstructor]
        public FCMTokenDTO(string token)
        {
            Token = token;
        }
    }
}
