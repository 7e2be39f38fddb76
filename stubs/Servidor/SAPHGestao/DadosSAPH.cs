// Stand-in for the SAPH Gestão server's records: the "SAPHGestao" part of dados.json.
using System;
using System.Collections.Generic;
using SAPHGestaoInterfaceService.V2_15_0.DataContracts;

namespace Servidor.SAPHGestao
{
    // Linha de tabela: serviço, região, cidade, situação, tipo, motivo, decisão, gravidade, sexo
    public class Item
    {
        public int Codigo;
        public string Nome, NomeCurto, NomeLongo;
        public bool EstadoInicial;
        public byte CorR, CorG, CorB;
    }

    // Registro de um serviço, região e cidade (o escopo)
    public class Registro : Item
    {
        public int Servico, Regiao, Cidade;
    }

    public class Usuario
    {
        public string Login, Senha;
        public int[] Direitos, Servicos, Regioes, Cidades;
    }

    public class Equipe : Registro
    {
        public int Situacao, Tipo, TipoChamado;
        public string Evento, Destino;
        public double Latitude, Longitude;
        public DCConsultaDetalhesEquipes_V2_15_0.InfoIntegrantes[] Integrantes;
    }

    // Tipo: 1 socorro, 2 transporte (TiposChamado)
    public class Chamado : Registro
    {
        public int Tipo, Gravidade;
        public string Situacao, Hora, Equipe, Acionamento, Tempo, UsuarioAbertura, Descricao;
        public DateTime DataHoraAbertura;
    }

    // Boletim de um paciente: Codigo é o código do paciente, Nome o seu nome
    public class Boletim : Item
    {
        public int CodigoChamado, Sexo, Motivo, Decisao, Equipe, TipoSocorro, Gravidade;
        public int? Anos, Meses;
        public DateTime Mes, DataHora;
        public string Medico, Arquivo;
    }

    public class DadosSAPH
    {
        public string Versao;
        public DCConsultaParametrizacao_V2_15_0.Parametrizacao Parametrizacao;
        public List<Usuario> Usuarios;
        public Item[] Servicos, Regioes, Cidades, SituacoesEquipe, TiposEquipe, TiposChamado, Motivos, Decisoes, TiposSocorro, Gravidades, Sexos;
        public Equipe[] Equipes;
        public Chamado[] Chamados;
        public Boletim[] Boletins;
        // Por tipo de grupo
        public Dictionary<int, DCConsultaFilaLigacoes_V2_15_0.InfoFila[]> FilaLigacoes;
        public Dictionary<int, DCConsultaPosicoesAtendimento_V2_15_0.InfoPosicao[]> Posicoes;
    }
}
