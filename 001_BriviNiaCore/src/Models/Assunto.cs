/*
 * Models message subjects. Assunto carries a subject with its group, unread count and last-message
 * time, while AssuntoGrupo links a subject to its sender and user group. AssuntoGrupoWeb holds
 * that link as flat ID strings, and AssuntoGrupoXGrupoWeb pairs one of those with its group.
 */
using System;

namespace BriviNia.Core.Models
{
    public class Assunto
    {
        public string Id { get; set; }

        public string Descricao { get; set; }

        public DateTime DataHoraCriacao { get; set; }
        
        public AssuntoGrupo AssuntoGrupo { get; set; }

        public int MensagensNaoVisualizadas { get; set; }

        public DateTime DataHoraUltimaMensagem { get; set; }

    }

    public class AssuntoGrupoWeb
    {
        public string Id { get; set; }
        public string IdGrupo { get; set; }
        public string IdRemetente { get; set; }
        public string Descricao { get; set; }
        public DateTime DataHoraCriacao { get; set; }
    }

    public class AssuntoGrupoXGrupoWeb
    {
        public AssuntoGrupoWeb AssuntoGrupoWeb { get; set; }
        public GrupoUsuarios GrupoWeb { get; set; }
    }

    public class AssuntoGrupo
    {
        public string Id { get; set; }

        public Usuario Remetente { get; set; }

        public GrupoUsuarios Grupo { get; set; }

        public string Descricao { get; set; }

        public DateTime DataHoraCriacao { get; set; }
    }
}
