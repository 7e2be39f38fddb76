/*
 * Checks FacadePushNotifications' filter for incoming alerts, along with its handling of removals
 * and seen patients. Each test instance loads the static facade with a push stub that records
 * unsubscribed topics, in-memory storage, and a GPS stub whose position and on/off state a test
 * can change. It then clears the facade's last notification and flag, counts ChegouNotificacaoPCR,
 * and turns alerts on. Dispose unsubscribes, so a handler left by an earlier instance does not
 * count a later test's alerts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PCR.Tests.Apoio;
using PCRCore.BLL;
using PCRCore.DTO;
using PCRCore.Facades;
using PCRCore.Interfaces;
using Xunit;

namespace PCR.Tests
{
    [Collection("Estatico")]
    public class FacadePushNotificationsTests : IDisposable
    {
        class PushTeste : IPushNotification
        {
            public readonly List<string> Desinscritos = new List<string>();
            /// <summary>
            /// The tests hand the facade a NotificacaoDTO directly, so receiving a message is just
            /// a cast.
            /// </summary>
            public NotificacaoDTO ReceberMensagem(object msg, object arg1) => (NotificacaoDTO)msg;
            public void DesRegistraRegiaoTopicFCM(string topic) => Desinscritos.Add(topic);
            public void DesRegistraRegiaoTopicFCM(NotificacaoDTO topic) { }
            public string ServicoDisponivel(object arg1 = null) => null;
            public void RegistraRegiaoTopicFCM(string topic) { }
            public void DisparaAlarme(bool ehRaio, bool ehGps, bool estouPCR, NotificacaoDTO notificacao) { }
            public void ExecutaNotificacaoBackground(NotificacaoDTO notificacao, object args) { }
            public void ExecutaNotificacaoForeground(NotificacaoDTO notificacao, object args) { }
            public void ExecutaNotificacaoBadge(NotificacaoDTO notificacao, object args, int idxTab) { }
        }

        /// <summary>
        /// Location and GPS state come from two fields that a test sets before it sends the alert;
        /// every other member does nothing.
        /// </summary>
        class GpsTeste : GPSAbstract
        {
            public bool Ativo = true;
            public CoordenadaDTO Local;
            public override void Carrega(object args = null, AfterNotify afterNotify_event = null) { }
            public override void CarregaForegroundService(object args = null, AfterNotify afterNotify_event = null) { }
            public override void StopLocationManager() { }
            public override void Dispose() { }
            public override void Dispose(object args) { }
            public override CoordenadaDTO GetLastLocationT() => Local;
            public override string GetProviders() => "gps";
            public override bool StatusGPS() => true;
            public override bool GPSEstaAtivo() => Ativo;
            public override void ImprimiDadosGPS(double latitude, double longitude) { }
        }

        const double Lat = -23.5505, Lon = -46.6333;
        readonly ArmazenamentoMemoria armazenamento = new ArmazenamentoMemoria();
        readonly PushTeste push = new PushTeste();
        // 0,0093° de longitude nessa latitude são 948 m pelo grande círculo (1034 m sem o cosseno).
        readonly GpsTeste gps = new GpsTeste { Local = new CoordenadaDTO(Lat, Lon + 0.0093) };
        /// <summary>
        /// How many times ChegouNotificacaoPCR fired in this test.
        /// </summary>
        int chegou;

        public FacadePushNotificationsTests()
        {
            FacadePushNotifications.Carregar(push, armazenamento);
            FacadeGPS.Carregar(gps);
            FacadePushNotifications.ResetNovaNotificaoTipo();
            FacadePushNotifications.LimparDadosNotificacao();
            FacadePushNotifications.ChegouNotificacaoPCR += Chegou;
            // Alerts switched on is the baseline; one filter case stores false instead.
            FacadeStorageProvider.Salvar(true, "notificacaoativa");
        }

        public void Dispose() => FacadePushNotifications.ChegouNotificacaoPCR -= Chegou;

        void Chegou(object sender, EventArgs e) => chegou++;

        /// <summary>
        /// The baseline alert passes every filter. It was sent 100 s ago with a 120 s expiry,
        /// leaving 20 s. The GPS sits about 948 m away, inside the 1000 m radius, and patient 7 has
        /// not been seen yet.
        /// </summary>
        static NotificacaoDTO Alerta() => new NotificacaoDTO
        {
            Tipo = 1, DataEnvio = DateTime.Now.AddSeconds(-100), TempoExpiraPCR = 120,
            Latitude = Lat, Longitude = Lon, Raio = 1000, CodPaciente = 7, TagBroker = "ab", FCMTopico = "t1"
        };

        [Fact]
        public void Alerta_valido_chega()
        {
            var alerta = Alerta();
            FacadePushNotifications.ReceberMensagem(alerta, false, null);
            Assert.Equal(1, chegou);
            // An accepted alert raises the event once, sets NovaPushTipoPCR and keeps the same
            // instance as DadosNotificacao.
            Assert.True(FacadePushNotifications.NovaPushTipoPCR);
            Assert.Same(alerta, FacadePushNotifications.DadosNotificacao);
        }

        [Theory]
        [InlineData("fora do raio")]
        [InlineData("expirado")]
        [InlineData("paciente visto")]
        [InlineData("alertas desligados")]
        [InlineData("gps desligado")]
        [InlineData("atendimento em curso")]
        public void Alerta_filtrado_nao_chega(string filtro)
        {
            var alerta = Alerta();
            // Each case breaks exactly one condition: 1050 m is past the 1000 m radius, 130 s is
            // 10 s past the 120 s expiry, patient 7 is marked as seen, alerts are stored off, the
            // GPS is off, or a case is already being attended.
            switch (filtro)
            {
                case "fora do raio": gps.Local = new CoordenadaDTO(Lat, Lon + 0.0103); break; // 1050 m
                case "expirado": alerta.DataEnvio = DateTime.Now.AddSeconds(-130); break;
                case "paciente visto": FacadePushNotifications.AddPacienteLista(7); break;
                case "alertas desligados": FacadeStorageProvider.Salvar(false, "notificacaoativa"); break;
                case "gps desligado": gps.Ativo = false; break;
                case "atendimento em curso": FacadeStorageProvider.Salvar(new PCREmAtendimento("pcrab", 3, null, DateTime.Now)); break;
            }
            FacadePushNotifications.ReceberMensagem(alerta, false, null);
            Assert.Equal(0, chegou);
            Assert.False(FacadePushNotifications.NovaPushTipoPCR);
            // The constructor cleared DadosNotificacao, so NotSame shows that the rejected alert
            // was not kept.
            Assert.NotSame(alerta, FacadePushNotifications.DadosNotificacao);
        }

        [Fact]
        public void Remocao_tira_os_dispositivos_do_topico_e_desinscreve()
        {
            DispositivoDTO Dispositivo(string topico, string dominio) => new DispositivoDTO(new VoluntarioDTO("V", "11", "9", topico, "C"), dominio);
            // Two devices under different topics and domains; each Tipo 2 message removes the
            // devices whose volunteer topic matches it.
            FacadeStorageProvider.Salvar(new List<DispositivoDTO> { Dispositivo("t1", "pcrab"), Dispositivo("t2", "pcrcd") }, "listadedispositivo");

            FacadePushNotifications.ReceberMensagem(new NotificacaoDTO { Tipo = 2, FCMTopico = "t1" }, false, null);
            Assert.Equal(new[] { "pcrcd" }, FacadeStorageProvider.Recuperar<List<DispositivoDTO>>("listadedispositivo").Select(d => d.TagDominio));

            FacadePushNotifications.ReceberMensagem(new NotificacaoDTO { Tipo = 2, FCMTopico = "t2" }, false, null);
            // Once the last device is gone, its key is absent from storage rather than holding an
            // empty list, and each removal unsubscribed its topic in turn.
            Assert.False(armazenamento.Dados.ContainsKey("listadedispositivo"));
            Assert.Equal(new[] { "t1", "t2" }, push.Desinscritos);
        }

        [Fact]
        public void Lista_de_pacientes_guarda_os_tres_ultimos()
        {
            foreach (var cod in new[] { 1, 2, 3, 4 })
                FacadePushNotifications.AddPacienteLista(cod);
            // Adding four codes keeps only the last three: 1 is forgotten while 2, 3 and 4 are
            // still known.
            Assert.Equal(new[] { false, true, true, true }, new[] { 1, 2, 3, 4 }.Select(FacadePushNotifications.ExisteCodigoPaciente));
        }
    }
}
