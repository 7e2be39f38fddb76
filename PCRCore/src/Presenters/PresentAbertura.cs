/*
 * Reads the flag stored under KEY_MOSTROU_WALKTRUE through FacadeStorageProvider and tells the
 * view whether to show its navigation bar.
 */
using PCRCore.Facades;
using PCRCore.Interfaces;
using PCRCore.Util;
using PCRCore.Views;
using static PCRCore.Views.IContractAbertura;

namespace PCRCore.Presenters
{
    public class PresentAbertura : IUserActionsListener
    {
        private readonly IContractAbertura viewAbertura;
        private readonly IStorageProvider storageProvider;


        public PresentAbertura(IContractAbertura viewAbertura, IStorageProvider storageProvider)
        {
            this.viewAbertura = viewAbertura;
            this.storageProvider = storageProvider;
        }

        public void VerificaMostrouWalktrue()
        {
            var mostrouwalktrue = FacadeStorageProvider.Recuperar<bool>(Constantes.KEY_MOSTROU_WALKTRUE);
            // The flag is negated, so a true flag hides the bar and a false one shows it.
            viewAbertura.ControlaBarraNavegacao(!mostrouwalktrue);
        }
    }
}
