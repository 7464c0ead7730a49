namespace Framework.Application.Data
{
    using System;

    // Sagt nur aus das Daten gelesen werden
    // es ist egal ob der Dienst diese nun selber anfordert
    // oder von einem anderen Dienst geführt wird,
    // z.B sql server replication, ...
    // Es ist eine Beobachtung, kein Ergebnis.
    // Diese Klasse dient zur Kontrolle des Datenstroms als Listener

    public interface IDataService
    {
        /// <summary>
        /// Raised for every item read, whether this service fetched it or another service delivered
        /// it.
        /// </summary>
        event Action<IItem> DataReceived;
    }
}
