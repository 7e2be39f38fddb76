/*
 * Contract between the attendance screen and its presenter for an accepted case. The listener
 * gives up asynchronously, reports being on the way or on site, and supplies the central's number.
 * The view shows case data, switches between travel and on-site screens, positions the map, raises
 * OnLoadMapEvent and starts foreground work for an EnumSituacaoPCR.
 */
using PCRCore.DTO;
using PCRCore.Enumeradores;
using System;
using System.Threading.Tasks;

namespace PCRCore.Views
{
    public interface IContractAtendimentoView
    {
        public interface IAtendimentoActionListener
        {
            Task DesistirPCR();
            void InformarSitucaoACaminhoNoLocal();
            bool VoluntarioCadastradoEmOutroDominio();
            string ObterNumeroCentral();
        }

        public interface IAtendimentoView : IBaseView
        {
            void MostrarDadosPCR(
                DateTime dataHoraInicio, 
                string nomePaciente, 
                string idade, 
                string sexo,
                string solicitante,
                string endereco,
                string telefoneCentral);

            /// <summary>
            /// The view asks the given question and reports the answer asynchronously as a bool.
            /// </summary>
            Task<bool> DesistirAtendimento(string pergunta);
            void MostrarTelaDeslocamento();
            void MostrarTelaEstouNoLocal();
            void IrParaTelaFinalAtendimentoPCR();
            void PosicionarMapa(double latitude, double longitude);
            event EventHandler OnLoadMapEvent;
            void StartForeground(EnumSituacaoPCR situacaoPCR);
        }
    }
}
