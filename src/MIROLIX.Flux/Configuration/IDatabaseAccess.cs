using System.Collections.Generic;

namespace MIROLIX.Flux.Configuration
{
    /// <summary>
    /// Capa de acceso a la información de Flux. Los parámetros se citan por posición ($1, $2...)
    /// </summary>
    public interface IDatabaseAccess
    {
        // Filas devueltas por la consulta, cada una con sus columnas
        List<Dictionary<string, object>> Query(string sql, params object[] parameters);

        // Número de filas afectadas por el comando
        int Execute(string sql, params object[] parameters);
    }
}
