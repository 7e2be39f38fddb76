/*
 * Serializable request, response and filter shapes for the V2_12_10 interface, exchanged over WCF
 * through DataContractSerializer, which writes only [DataMember] properties. Most response classes
 * pair a string Erro with a payload, either an array of nested row types or a single nested
 * object, and DCTesteLogin carries Erro alone. Colors travel as separate byte channels, each 0 to
 * 255. No member sets IsRequired, so a field absent from an incoming message deserializes to its
 * default: null, 0 or false.
 */
using System;
using System.Runtime.Serialization;

namespace SAPHGestaoInterfaceService.V2_12_10.DataContracts
{
    /// <summary>
    /// Login credentials as two plain strings; the class performs no encoding or checking of
    /// SenhaCodificada and only carries whatever value the caller assigns.
    /// </summary>
    [DataContract]
    public class DCLogin
    {
        [DataMember]
        public string Usuario { get; set; }
        [DataMember]
        public string SenhaCodificada { get; set; }
    }

    [DataContract]
    public class DCConsultaDetalhesEquipes
    {
        [DataContract]
        public class InfoIntegrantes
        {
            [DataMember]
            public string Nome { get; set; }
            [DataMember]
            public string FuncaoProfissional { get; set; }
        }

        [DataMember]
        public string Erro { get; set; }
        [DataMember]
        public string Nome { get; set; }
        [DataMember]
        public InfoIntegrantes[] Integrantes { get; set; }
        [DataMember]
        public string Evento { get; set; }
        [DataMember]
        public string Destino { get; set; }
        /// <summary>
        /// Team color as three independent channels, e.g. CorR 255, CorG 0, CorB 0 gives pure red;
        /// the byte type alone limits each value to 0..255.
        /// </summary>
        [DataMember]
        public byte CorR { get; set; }
        [DataMember]
        public byte CorG { get; set; }
        [DataMember]
        public byte CorB { get; set; }
        /// <summary>
        /// Coordinates are plain doubles with no range check here, so any value the producer sets,
        /// including 0, is serialized as is.
        /// </summary>
        [DataMember]
        public Double Latitude { get; set; }
        [DataMember]
        public Double Longitude { get; set; }
    }

    [DataContract]
    public class DCConsultaChamados
    {
        [DataContract]
        public class InfoChamado
        {
            [DataMember]
            public int Codigo { get; set; }
            [DataMember]
            public string Situacao { get; set; }
            /// <summary>
            /// Hora and Tempo are strings rather than DateTime or TimeSpan, so their format is set
            /// entirely by whoever fills them.
            /// </summary>
            [DataMember]
            public string Hora { get; set; }
            [DataMember]
            public string Equipe { get; set; }
            [DataMember]
            public string Acionamento { get; set; }
            [DataMember]
            public string Tempo { get; set; }
            [DataMember]
            public Byte CorR { get; set; }
            [DataMember]
            public Byte CorG { get; set; }
            [DataMember]
            public Byte CorB { get; set; }
            /// <summary>
            /// A second RGB triple, separate from CorR/CorG/CorB, for the row background; each
            /// channel is again a byte from 0 to 255.
            /// </summary>
            [DataMember]
            public Byte CorFundoR { get; set; }
            [DataMember]
            public Byte CorFundoG { get; set; }
            [DataMember]
            public Byte CorFundoB { get; set; }
        }

        /// <summary>
        /// Nested here but held by no member of DCConsultaChamados, so it is never serialized as
        /// part of this response.
        /// </summary>
        [DataContract]
        public class FiltroChamados
        {
            [DataMember]
            public Boolean ExibirChamadosSocorro { get; set; }
            [DataMember]
            public Boolean ExibirChamadosTransporte { get; set; }
        }

        [DataMember]
        public string Erro { get; set; }
        [DataMember]
        public InfoChamado[] Chamados { get; set; }
    }

    [DataContract]
    public class DCConsultaParametrizacao
    {
        [DataContract]
        public class Parametrizacao
        {
            /// <summary>
            /// Only field of the nested object; its unit is not stated in this class.
            /// </summary>
            [DataMember]
            public int TempoAtualizacao { get; set; }
        }

        [DataMember]
        public string Erro { get; set; }
        [DataMember]
        public Parametrizacao Resposta { get; set; }
    }

    [DataContract]
    public class DCConsultaPosicoesAtendimento
    {
        [DataContract]
        public class InfoPosicao
        {
            [DataMember]
            public string Ramal { get; set; }
            [DataMember]
            public string Agente { get; set; }
            /// <summary>
            /// Logado and the counters Atendidas, TempoUltimaAtendida and TempoTotal are strings,
            /// so no numeric or boolean parsing happens in this contract.
            /// </summary>
            [DataMember]
            public string Logado { get; set; }
            [DataMember]
            public string Telefone { get; set; }
            [DataMember]
            public string Usuario { get; set; }
            [DataMember]
            public string Estacao { get; set; }
            [DataMember]
            public string Atendidas { get; set; }
            [DataMember]
            public string TempoUltimaAtendida { get; set; }
            [DataMember]
            public string TempoTotal { get; set; }
            [DataMember]
            public Byte CorR { get; set; }
            [DataMember]
            public Byte CorG { get; set; }
            [DataMember]
            public Byte CorB { get; set; }
            [DataMember]
            public Byte CorFundoR { get; set; }
            [DataMember]
            public Byte CorFundoG { get; set; }
            [DataMember]
            public Byte CorFundoB { get; set; }
        }

        [DataMember]
        public string Erro { get; set; }
        [DataMember]
        public InfoPosicao[] Posicoes { get; set; }
    }

    [DataContract]
    public class DCConsultaFilaLigacoes
    {
        [DataContract]
        public class InfoFila
        {
            [DataMember]
            public DateTime DataHora { get; set; }
            /// <summary>
            /// Nullable, so a missing quantity serializes as null and stays distinct from 0.
            /// </summary>
            [DataMember]
            public decimal? Quantidade { get; set; }
        }

        [DataMember]
        public string Erro { get; set; }
        [DataMember]
        public InfoFila[] Dados { get; set; }
    }

    [DataContract]
    public class DCConsultaFiltrosEquipes
    {
        /// <summary>
        /// Shape shared by the three filter lists below: a numeric Codigo, short and long labels,
        /// and EstadoInicial as a boolean starting state.
        /// </summary>
        [DataContract]
        public class TipoFiltro
        {
            [DataMember]
            public int Codigo { get; set; }
            [DataMember]
            public string NomeCurto { get; set; }
            [DataMember]
            public string NomeLongo { get; set; }
            [DataMember]
            public Boolean EstadoInicial { get; set; }
        }

        [DataMember]
        public string Erro { get; set; }
        [DataMember]
        public TipoFiltro[] SituacoesEquipe { get; set; }
        [DataMember]
        public TipoFiltro[] TiposEquipe { get; set; }
        [DataMember]
        public TipoFiltro[] TiposChamado { get; set; }
    }

    [DataContract]
    public class DCConsultaEquipes
    {
        [DataContract]
        public class InfoEquipes
        {
            [DataMember]
            public string Nome { get; set; }
            [DataMember]
            public int Codigo { get; set; }
            [DataMember]
            public byte CorR { get; set; }
            [DataMember]
            public byte CorG { get; set; }
            [DataMember]
            public byte CorB { get; set; }
            [DataMember]
            public Double Latitude { get; set; }
            [DataMember]
            public Double Longitude { get; set; }
        }

        /// <summary>
        /// Like FiltroChamados, held by no member of its outer class; each int array may be null or
        /// empty, and the serializer keeps those two cases distinct.
        /// </summary>
        [DataContract]
        public class FiltroEquipes
        {
            [DataMember]
            public string NomeEquipe { get; set; }
            [DataMember]
            public int[] SituacaoEquipe { get; set; }
            [DataMember]
            public int[] TipoEquipe { get; set; }
            [DataMember]
            public int[] TipoChamado { get; set; }
        }

        [DataMember]
        public string Erro { get; set; }
        [DataMember]
        public InfoEquipes[] Equipes { get; set; }
    }

    /// <summary>
    /// Response with only Erro, so a test login reports its outcome solely through that string.
    /// </summary>
    [DataContract]
    public class DCTesteLogin
    {
        [DataMember]
        public string Erro { get; set; }
    }
}
