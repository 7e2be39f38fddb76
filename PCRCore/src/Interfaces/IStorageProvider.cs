namespace PCRCore.Interfaces
{
    /// <summary>
    /// classe que persistira os dados
    /// </summary>
    public interface IStorageProvider
    {
        /// <summary>
        /// salva na memoria a classe
        /// </summary>
        /// <returns>true - salvo com sucesso</returns>
        bool Salvar<T>(T obj);

        /// <summary>
        /// Salva na memoria a classe
        /// </summary>
        /// <param name="key">Chave que era usado para salvar</param>
        bool Salvar<T>(T obj, string key);

        /// <summary>
        /// remove da memoria
        /// </summary>
        /// <returns>retorna true se conseguir remover</returns>
        bool Remover<T>(string key);

        /// <summary>
        /// resgata o objeto da memória
        /// </summary>
        /// <typeparam name="T">retorna o tipo que estava sendo saldo</typeparam>
        /// <param name="key">Chave que é usada para gravar o objeto</param>
        /// <returns>Nulo caso não encontre</returns>
        T Recuperar<T>(string key);
    }
}
