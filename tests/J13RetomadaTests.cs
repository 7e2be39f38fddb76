/*
 * Checks that an accepted case is shown again when the app reopens, and that a case accepted more
 * than 24 hours ago is dropped on opening. The acceptance time is moved back by editing the app's
 * saved preferences file directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using PCR.Tests.Apoio;
using Xunit;

namespace PCR.Tests
{
    [Collection("Aparelho")]
    public class J13RetomadaTests
    {
        [Fact]
        public void Caso_em_andamento_reabre_e_com_mais_de_24_horas_e_descartado()
        {
            using (var cenario = new Cenario())
            {
                cenario.Registrar("AB3F9K");
                cenario.Alerta(1001);
                cenario.Tela("dialogo Sim");
                // Reopening shows the same case, with its patient and map marker restored from
                // storage.
                cenario.Abrir();
                string tela = cenario.Tela("tela");
                Assert.Contains("[DadosAtendimentoFragment]", tela);
                Assert.Contains("tvNomePaciente: TextView \"José Carlos Pereira\"", tela);
                Assert.Contains("marcadores: -23.5614,-46.6559", tela);
                // 25 hours go by: the saved acceptance time moves back.
                string arquivo = Path.Combine(cenario.Pasta, "shared_prefs", "Prefs.json");
                // Prefs.json maps keys to strings, and the case under PCREmAtendimento is itself a
                // JSON string, so it is parsed on its own.
                var prefs = JsonConvert.DeserializeObject<Dictionary<string, string>>(File.ReadAllText(arquivo));
                var caso = JObject.Parse(prefs["PCREmAtendimento"]);
                caso["DataHoraAceite"] = DateTime.Now.AddHours(-25);
                // The case goes back into the outer map as a compact JSON string, in the same form
                // it was read.
                prefs["PCREmAtendimento"] = caso.ToString(Formatting.None);
                File.WriteAllText(arquivo, JsonConvert.SerializeObject(prefs));
                // On this opening the case is 25 h old, past the 24 h limit, so the main screen
                // shows.
                cenario.Abrir();
                tela = cenario.Tela("tela");
                Assert.Contains("[PrincipalFragment]", tela);
                Assert.DoesNotContain("DadosAtendimentoFragment", tela);
            }
        }
    }
}
