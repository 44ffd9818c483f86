/*
 * Holds a term or bimester with order, name, start and end dates; Padrao marks the default one and
 * starts false.
 */
using System;

namespace BriviNia.Core.Models
{
    //Classe que representa a Etapa/Bimestre
    public class Etapa
    {
        public string Id { get; set; }
        public int Ordem { get; set; }
        public string Nome { get; set; }
        public DateTime Inicio { get; set; }
        public DateTime Fim { get; set; }
        public bool Padrao { get; set; }

        public Etapa() {
            Padrao = false;
        }
    }
}
