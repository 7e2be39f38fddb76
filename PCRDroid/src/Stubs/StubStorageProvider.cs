using PCRCore.Facades;
using PCRCore.Interfaces;
using PCRCore.Util;
using PCRDroid.Implementacoes.Storage;

namespace PCRDroid.Stubs
{
    /// <summary>
    /// Classe que iterage com as implementaçoes de armazenamento e as funçoes do core
    /// </summary>
    internal static class StubStorageProvider
    {

        private static StorageProviderImpl myStorageProviderImpl;

        internal static void Carrega()
        {
            if (myStorageProviderImpl == null)
            {
                myStorageProviderImpl = new StorageProviderImpl();
            }

            FacadeStorageProvider.Carrega(myStorageProviderImpl);
        }
    }
}
