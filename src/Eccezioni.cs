using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;

namespace TestiBiblici
{
    /// <summary>
    /// Eccezione andata a male nella lettura o scrittura di un file
    /// </summary>
    [ComVisible(false)]
    [Serializable()]
    public class TextNotExistException : Exception, ISerializable
    {
        public TextNotExistException()
        {
        }

        public TextNotExistException(string messaggio)
            : base(messaggio)
        {
        }

        public TextNotExistException(string messaggio, Exception innerException)
            : base(messaggio, innerException)
        {
        }
    }

    /// <summary>
    /// Eccezione andata a male nella scrittura delle modifiche di un file html
    /// </summary>
    [ComVisible(false)]
    [Serializable()]
    public class ImpossibileScrivereModificheException : Exception, ISerializable
    {
        public ImpossibileScrivereModificheException()
        {
        }

        public ImpossibileScrivereModificheException(string messaggio)
            : base(messaggio)
        {
        }

        public ImpossibileScrivereModificheException(string messaggio, Exception innerException)
            : base(messaggio, innerException)
        {
        }
    }

    /// <summary>
    /// Eccezione andata a male nella lettura di un file che non contiene un testo biblico
    /// </summary>
    [ComVisible(false)]
    [Serializable()]
    public class FileNonValidoException : Exception, ISerializable
    {
        public FileNonValidoException()
        {
        }

        public FileNonValidoException(string messaggio)
            : base(messaggio)
        {
        }

        public FileNonValidoException(string messaggio, Exception innerException)
            : base(messaggio, innerException)
        {
        }
    }
}
