/*
 * Stages of an accepted case, passed to IAtendimentoView.StartForeground. The numeric values 0 to
 * 3 follow declaration order, so reordering changes them.
 */
namespace PCRCore.Enumeradores
{
    public enum EnumSituacaoPCR
    {
        /// <summary>
        /// Ainda não iniciou o deslocamento
        /// </summary>
        EmAtendimento,

        /// <summary>
        /// Esta a caminho do local
        /// </summary>
        ACaminho,

        /// <summary>
        /// Esta no local
        /// </summary>
        EstouNoLocal,

        /// <summary>
        /// PCR dada por encerrada
        /// </summary>
        Encerrado
    }

}
