/*
 * Holds a named user group with its owning user, creation time and list of contacts.
 */
using System;
using System.Collections.Generic;

namespace BriviNia.Core.Models
{
    public class GrupoUsuarios
    {
        public string Id { get; set; }
        public Usuario Usuario { get; set; }
        public string Nome { get; set; }
        public DateTime DataHoraCriacao { get; set; }
        public List<ContatoUsuario> ListaUsuarios { get; set; }
    }
}
