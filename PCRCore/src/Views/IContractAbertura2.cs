/*
 * Second opening screen: the view goes to registration or the main screen, and the listener
 * handles OK.
 */
namespace PCRCore.Views
{
    public interface IContractAbertura2
    {
        void NavegarTelaRegistro();

        void NavegarTelaPrincipal();

        public interface IUserActionsListener
        {
            void ClickBotaoOk();
        }
    }
}
