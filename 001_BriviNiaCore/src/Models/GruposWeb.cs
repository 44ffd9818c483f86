/*
 * Holds a named web group with its creator, creation time and members; the constructor creates a
 * blank creator and an empty member list.
 */
using System;
using System.Collections.Generic;

namespace BriviNia.Core.Models
{
    public class GruposWeb
    {
        public string Id { get; set; }
        public Usuario UsuarioCriacao { get; set; }
        public string Nome { get; set; }
        public DateTime DataHoraCriacao { get; set; }
        public List<UsuarioGrupo> Usuarios { get; set; }

        public GruposWeb()
        {
            UsuarioCriacao = new Usuario();
            Usuarios = new List<UsuarioGrupo>();
        }
    }
}
