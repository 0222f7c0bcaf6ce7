/*
 * Holds a map from abbreviation strings to a byte book number, with lookups in both directions.
 * The indexer and ContainsKey go straight to the dictionary, while Abbreviazione scans the pairs
 * for the first one carrying a given number. Several abbreviations may share one number.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace TestiBiblici
{
    /// <summary>
    /// Una collezione di abbreviazioni riconosciute dei libri biblici.
    /// </summary>
    [ComVisible(false)]
    public class LibriAbbreviazioniRiconosciuteHash
    {
        private Dictionary<string, byte> libriAbbreviazioniRiconosciute;

        public LibriAbbreviazioniRiconosciuteHash()
        {
            this.libriAbbreviazioniRiconosciute = new Dictionary<string, byte>();
        }

        /// <summary>
        /// Reading an unknown abbreviation throws KeyNotFoundException; assigning adds the key or
        /// overwrites its number. Keys match with the default case-sensitive string equality.
        /// </summary>
        public byte this[string abbreviazione]
        {
            get
            {
                return this.libriAbbreviazioniRiconosciute[abbreviazione];
            }
            set
            {
                this.libriAbbreviazioniRiconosciute[abbreviazione] = value;
            }
        }

        /// <summary>
        /// Dato un libro ritorna la stringa del libro.
        /// </summary>
        /// <param name="libro">Libro di cui desidero sapere l'abbreviazione</param>
        public string Abbreviazione(byte libro)
        {
            // Linear scan over every pair: the first abbreviation met in dictionary enumeration
            // order for that number is returned, or an empty string when none matches.
            string risultato = "";
            foreach (KeyValuePair<string, byte> coppia in this.libriAbbreviazioniRiconosciute)
            {
                if (coppia.Value == libro)
                {
                    risultato = coppia.Key;
                    break;
                }
            }
            return risultato;
        }

        public bool ContainsKey(string abbreviazione)
        {
            return this.libriAbbreviazioniRiconosciute.ContainsKey(abbreviazione);
        }

        public void Clear()
        {
            this.libriAbbreviazioniRiconosciute.Clear();
        }
    }
}
