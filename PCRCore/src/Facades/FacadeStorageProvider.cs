/*
 * Static gate to the platform storage provider stored by Carrega, which
 * FacadePushNotifications.Carregar calls. Overloads without a key use the type's name as the key,
 * so a PCREmAtendimento is stored under "PCREmAtendimento". Most calls hold a shared lock, but
 * keyed Salvar and keyed Recuperar do not.
 */
using PCRCore.Interfaces;

namespace PCRCore.Facades
{
    public static class FacadeStorageProvider
    {
        private static IStorageProvider StorageProvider;

        public static void Carrega(IStorageProvider storageProvider)
        {
            StorageProvider = storageProvider;
        }

        static object objLock = new object();

        public static bool Salvar<T>(T obj)
        {
            lock (objLock)
            {
                return StorageProvider.Salvar(obj);
            }
        }

        public static bool Salvar<T>(T obj, string key)
        {
            return StorageProvider.Salvar(obj, key);
        }

        public static T Recuperar<T>(string key)
        {
            return StorageProvider.Recuperar<T>(key);
        }

        public static T Recuperar<T>()
        {
            lock (objLock)
            {
                try
                {
                    string key = typeof(T).Name;
                    return StorageProvider.Recuperar<T>(key);
                }
                catch
                {
                    // Provider errors become the type's default: null for classes and false for
                    // bool.
                    return default(T);
                }
            }
        }

        public static bool Remover<T>(string key)
        {
            lock (objLock)
            {
                return StorageProvider.Remover<T>(key);
            }
        }

        public static bool Remover<T>()
        {
            lock (objLock)
            {
                string key = typeof(T).Name;
                return StorageProvider.Remover<T>(key);
            }
        }

        /// <summary>
        /// Replaces the value only when one is already stored under the type name. If nothing is
        /// stored it returns false and saves nothing. The remove and the save share one lock, so
        /// other locked calls cannot run between them.
        /// </summary>
        public static bool Atualizar<T>(T obj)
        {
            lock (objLock)
            {
                string key = typeof(T).Name;

                T objResult = StorageProvider.Recuperar<T>(key);

                if (objResult == null)
                    return false;
                else
                {
                    StorageProvider.Remover<T>(key);
                    StorageProvider.Salvar(obj);
                    return true;
                }
            }
        }
    }
}
