/*
 * Persists objects as JSON strings in the private shared preferences file "Prefs", and stores JPEG
 * images as files in the personal folder. Salvar serializes through Object2String, either under a
 * given key or under the object's runtime type name. Recuperar reads that string back and
 * deserializes it through String2Object, falling back to a new instance or default. SalvarImagem
 * and RecuperarImagem both build their path with NomeDoArquivo, so Compartilhar is written and
 * read at Compartilhar.jpg.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Util;
using Newtonsoft.Json;
using PCRCore.Interfaces;
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using static PCRDroid.Implementacoes.Storage.Enums;

namespace PCRDroid.Implementacoes.Storage
{
    class StorageProviderImpl : IStorageProvider
    {
        /// <summary>
        /// Static, so every instance shares one preferences handle, opened when the class is first
        /// used.
        /// </summary>
        private static readonly ISharedPreferences SharedPreferences = Application.Context.GetSharedPreferences("Prefs", FileCreationMode.Private);
        #region Save

        public bool Salvar<T>(T obj)
        {
            ISharedPreferencesEditor editor = SharedPreferences.Edit();
            // The key is the runtime type's simple name, not the namespace-qualified name. Two
            // types with the same name in different namespaces therefore share one entry, and a
            // null obj throws NullReferenceException.
            editor.PutString(obj.GetType().Name, Object2String(obj));
            // Commit writes synchronously, and Salvar reports true whatever Commit returns.
            editor.Commit();

            return true;
        }

        public bool Salvar<T>(T obj, string key)
        {
            ISharedPreferencesEditor editor = SharedPreferences.Edit();
            editor.PutString(key, Object2String(obj));
            editor.Commit();

            return true;
        }

        #endregion Save

        #region Recuperar

        public T Recuperar<T>(string key)
        {
            try
            {
                Log.Info(PCRDroid.Util.Application.PCR, $"Reccuperar antes");
                // A missing key yields the empty default, and a whitespace-only value trims to
                // empty, so both fall through to the fallback below.
                string sobj = SharedPreferences.GetString(key, string.Empty)?.Trim();

                if (!string.IsNullOrEmpty(sobj) && !string.IsNullOrWhiteSpace(sobj))
                    return String2Object<T>(sobj);

                // A type qualifies if some public constructor has no parameters, or if every one
                // of its parameters carries OptionalAttribute.
                bool temConstrutorVazio = typeof(T).GetConstructors().Any(x => x.GetParameters().Count() == 0 || x.GetParameters().Count(param => param.GetCustomAttributes(typeof(OptionalAttribute), false).Count() > 0) == x.GetParameters().Count());

                // So a missing key for a class with a parameterless constructor returns a fresh
                // empty instance rather than null.
                if (temConstrutorVazio)
                    return (T)Activator.CreateInstance(typeof(T));

                Log.Debug(PCRDroid.Util.Application.PCR, $"Reccuperar depois");

                return default(T);
            }
            catch (Exception)
            {
                // Any failure, such as malformed JSON, gives default(T): null for reference types,
                // zero for numeric types.
                return default(T);
            }
        }

        #endregion Recuperar

        #region Remover

        public bool Remover<T>(string key)
        {
            ISharedPreferencesEditor editor = SharedPreferences.Edit();
            editor.Remove(key);

            // The result reflects whether the removal was actually committed.
            return editor.Commit();
        }

        #endregion Remover

        #region Convert

        public string Object2String(object data)
        {
            return JsonConvert.SerializeObject(data);
        }

        public T String2Object<T>(string dados)
        {
            return JsonConvert.DeserializeObject<T>(dados);
        }

        #endregion

        #region Store

        public string SalvarImagem(object objImage, FileName efileName)
        {
            var filename = NomeDoArquivo(efileName);
            // Throws InvalidCastException unless objImage is an Android Bitmap.
            var imagem = (Bitmap)objImage;

            byte[] bitmapData;
            using (var stream = new MemoryStream())
            {
                // JPEG at quality 40 on a 0 to 100 scale.
                imagem.Compress(Bitmap.CompressFormat.Jpeg, 40, stream);
                bitmapData = stream.ToArray();
            }

            // Any existing file at that path is overwritten.
            File.WriteAllBytes(filename, bitmapData);

            return filename;
        }

        public object RecuperarImagem(FileName efileName)
        {
            var nomeArquivo = NomeDoArquivo(efileName);

            // FileMode.Open throws FileNotFoundException if no image was saved under this name.
            using (FileStream fileStream = new FileStream(nomeArquivo, FileMode.Open))
            {
                // The stream is fully decoded here, so the returned bitmap stays usable after the
                // stream is disposed.
                Bitmap bitmap = BitmapFactory.DecodeStream(fileStream);

                return bitmap;
            }
        }

        public string NomeDoArquivo(FileName eFileName)
        {
            string folder = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);

            // For example, FileName.Compartilhar becomes Compartilhar.jpg inside the personal
            // folder.
            string filename = System.IO.Path.Combine(folder, $"{System.Enum.GetName(eFileName.GetType(), eFileName)}.jpg");

            return filename;
        }

        #endregion Store
    }
}
