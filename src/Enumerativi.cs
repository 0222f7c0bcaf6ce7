using System;

namespace TestiBiblici {
    /// <summary>
    /// Tipo di testo.
    /// </summary>
    [Flags]
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum TestoTipi {
        /// <summary>
        /// Nessuno.
        /// </summary>
        None = 0,
        /// <summary>
        /// Bibbia.
        /// </summary>
        Bibbia = 1,
        /// <summary>
        /// Commentario.
        /// </summary>
        Commentario = 2,
        /// <summary>
        /// Dizionario.
        /// </summary>
        Dizionario = 4,
        /// <summary>
        /// Libro.
        /// </summary>
        Libro = 8
    }
    /// <summary>
    /// Posto per i riferimenti.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum RiferimentoPosto {
        /// <summary>
        /// Prima stessa riga.
        /// </summary>
        PrimaStessaRiga,
        /// <summary>
        /// Prima riga diversa.
        /// </summary>
        PrimaRigaDiversa,
        /// <summary>
        /// Dopo.
        /// </summary>
        Dopo }
    /// <summary>
    /// Tipo di riferimento.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum RiferimentoTipo {
        /// <summary>
        /// Due Punti.
        /// </summary>
        DuePunti,
        /// <summary>
        /// Virgola.
        /// </summary>
        Virgola,
        /// <summary>
        /// Citazione.
        /// </summary>
        Citazione }
    /// <summary>
    /// Formato.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum RiferimentoFormato {
        /// <summary>
        /// Intero.
        /// </summary>
        Intero,
        /// <summary>
        /// Abbreviazione.
        /// </summary>
        Abbreviazione,
        /// <summary>
        /// Nessuno.
        /// </summary>
        Nessuno,
        /// <summary>
        /// Nessuno Libro.
        /// </summary>
        NessunoLibro,
        /// <summary>
        /// Abbreviazione Riconosciuta.
        /// </summary>
        AbbreviazioneRiconosciuta }
    /// <summary>
    /// Come visualizzare il testo.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum TestoVisualizzato {
        /// <summary>
        /// Versetti.
        /// </summary>
        Versetti,
        /// <summary>
        /// Paragrafi.
        /// </summary>
        Paragrafi,
        /// <summary>
        /// Nessuno.
        /// </summary>
        Nessuno
    }
    /// <summary>
    /// Bloccato tipi.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    public enum BloccatoTipi {
        /// <summary>
        /// Sbloccato.
        /// </summary>
        Sbloccato,
        /// <summary>
        /// Bloccato.
        /// </summary>
        Bloccato,
        /// <summary>
        /// Bloccato Sempre.
        /// </summary>
        BloccatoSempre
    }
}
