/*
 * Test helper: an IStorageProvider kept in memory that stores JSON text as the app's
 * StorageProviderImpl does, and answers a new instance for a missing key when the type has a
 * parameterless constructor (so a missing List<T> comes back empty, a missing bool false).
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using PCRCore.Interfaces;

namespace PCR.Tests.Apoio
{
    public class ArmazenamentoMemoria : IStorageProvider
    {
        public readonly Dictionary<string, string> Dados = new Dictionary<string, string>();

        public bool Salvar<T>(T obj) => Salvar(obj, obj.GetType().Name);

        public bool Salvar<T>(T obj, string key)
        {
            lock (Dados) Dados[key] = JsonConvert.SerializeObject(obj);
            return true;
        }

        public bool Remover<T>(string key)
        {
            lock (Dados) Dados.Remove(key);
            return true;
        }

        public T Recuperar<T>(string key)
        {
            string texto;
            lock (Dados) Dados.TryGetValue(key, out texto);
            if (!string.IsNullOrWhiteSpace(texto))
                return JsonConvert.DeserializeObject<T>(texto);
            bool vazio = typeof(T).GetConstructors().Any(c => c.GetParameters().All(p => p.GetCustomAttributes(typeof(OptionalAttribute), false).Any()));
            return vazio ? (T)Activator.CreateInstance(typeof(T)) : default(T);
        }
    }
}
