/*
 * Handles the confirm click on this screen. It loads the given storage provider into
 * FacadeStorageProvider and stores true under KEY_MOSTROU_WALKTRUE and KEYNOTIFICACAOATIVA. It
 * then sends the view to the main screen when Broker returns a saved server list with at least one
 * entry, or to the registration screen otherwise.
 */
using PCRCore.Facades;
using PCRCore.Interfaces;
using PCRCore.Servicos;
using PCRCore.Util;
using PCRCore.Views;
using System.Linq;
using static PCRCore.Views.IContractAbertura2;

namespace PCRCore.Presenters
{
    public class PresenterAbertura2 : IUserActionsListener
    {
        private readonly IContractAbertura2 viewAbertura2;
        private readonly IStorageProvider storageProvider;


        public PresenterAbertura2(IContractAbertura2 viewAbertura2, IStorageProvider storageProvider)
        {
            this.viewAbertura2 = viewAbertura2;
            this.storageProvider = storageProvider;
        }

        public void ClickBotaoOk()
        {
            // Carrega runs first so that both Salvar calls below write through the provider given
            // to this presenter.
            FacadeStorageProvider.Carrega(storageProvider);
            FacadeStorageProvider.Salvar(true, Constantes.KEY_MOSTROU_WALKTRUE);
            FacadeStorageProvider.Salvar(true, Constantes.KEYNOTIFICACAOATIVA);

            var servidores = Broker.RecuperaListaServidorSalvo();
            // A null list and an empty list both lead to the registration screen.
            if (servidores != null && servidores.Any())
            {
                viewAbertura2.NavegarTelaPrincipal();
                return;
            }
            viewAbertura2.NavegarTelaRegistro();
        }
    }
}
