/*
 * Builds an InterSystems Caché connection from a semicolon-separated key=value string and fills
 * bracketed placeholders in SQL query templates from a CacheCommandInfo. ParseConnectionString
 * collects Server, Port, Database, Schema and an optional Log File, then builds the connection
 * from them, with Schema returned through an out parameter. ReplaceQuery first substitutes simple
 * tokens, then runs the three private helpers in a fixed order. Each helper adds its filter by
 * rewriting "ORDER BY" as "<filter> ORDER BY", so later filters land after earlier ones, just
 * before ORDER BY.
 */
using TORSATRA.Utils.Logging;
using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace TORSATRA.VistaIntegration.Cache
{
  public class Utils
  {
    // CACHE CONNECTION STRING VALIDATION KEYS
    private const string SERVER = "Server";
    private const string PORT = "Port";
    private const string DATABASE = "Database";
    /// <summary>
    /// Optional key: when absent the connection is built without a log file. Keys match
    /// case-insensitively but are not trimmed, so " Server" does not match.
    /// </summary>
    private const string LOG_FILE = "Log File";
    private const string SCHEMA = "Schema";

    #region Major Methods

    /// <summary>
    /// Parses the connection string.
    /// </summary>
    /// <param name="connectionString">The connection string.</param>
    /// <param name="user">The user.</param>
    /// <param name="password">The password.</param>
    /// <param name="schema">The schema.</param>
    /// <returns></returns>
    public static InterSystems.Data.CacheClient.CacheConnection ParseConnectionString(string connectionString, string user, string password, out string schema)
    {
      InterSystems.Data.CacheClient.CacheConnection connection = null;
      schema = string.Empty;

      string server = string.Empty;
      string port = string.Empty;
      string database = string.Empty;
      string logFile = string.Empty;

      // get the CACHE server, port, database, schema parameters from the connection string
      string[] connectionStrings = connectionString.Split(';');
      if (connectionStrings == null || connectionStrings.Length == 0)
      {
        throw new TORSATRA.VistaIntegration.Exceptions.VistAConnectionException("CACHE ODBC connection string is invalid!");
      }

      // parse each line in CACHE connection string
      string[] connectionStringValue = null;
      for (int i = 0; i < connectionStrings.Length; i++)
      {
        if (connectionStrings[i] != null && connectionStrings[i].Length > 0)
        {
          // A segment must split into exactly two parts, so "Server" alone or a value containing
          // '=' (e.g. "a=b=c") throws rather than being skipped.
          connectionStringValue = connectionStrings[i].Split('=');
          if (connectionStringValue != null && connectionStringValue.Length == 2)
          {
            if (connectionStringValue[0].Equals(SERVER, StringComparison.InvariantCultureIgnoreCase))
            {
              server = connectionStringValue[1];
            }
            else if (connectionStringValue[0].Equals(PORT, StringComparison.InvariantCultureIgnoreCase))
            {
              port = connectionStringValue[1];
            }
            else if (connectionStringValue[0].Equals(LOG_FILE, StringComparison.InvariantCultureIgnoreCase))
            {
              logFile = connectionStringValue[1];
            }
            else if (connectionStringValue[0].Equals(DATABASE, StringComparison.InvariantCultureIgnoreCase))
            {
              database = connectionStringValue[1];
            }
            else if (connectionStringValue[0].Equals(SCHEMA, StringComparison.InvariantCultureIgnoreCase))
            {
              schema = connectionStringValue[1];
            }
          }
          else
          {
            throw new TORSATRA.VistaIntegration.Exceptions.VistAConnectionException("CACHE ODBC connection string is invalid!");
          }
          connectionStringValue = null;
        }
      }

      // validate the connection
      if (string.IsNullOrEmpty(server))
      {
        throw new TORSATRA.VistaIntegration.Exceptions.VistAConnectionException("CACHE ODBC connection string: Server is missing!");
      }

      if (string.IsNullOrEmpty(port))
      {
        throw new TORSATRA.VistaIntegration.Exceptions.VistAConnectionException("CACHE ODBC connection string: Port is missing!");
      }

      if (string.IsNullOrEmpty(database))
      {
        throw new TORSATRA.VistaIntegration.Exceptions.VistAConnectionException("CACHE ODBC connection string: Database is missing!");
      }

      if (string.IsNullOrEmpty(schema))
      {
        throw new TORSATRA.VistaIntegration.Exceptions.VistAConnectionException("CACHE ODBC connection string: Schema is missing!");
      }

      // create Cache connection
      if (string.IsNullOrEmpty(logFile))
      {
        connection = new InterSystems.Data.CacheClient.CacheConnection(server, port, database, user, password);
      }
      else
      {
        connection = new InterSystems.Data.CacheClient.CacheConnection(server, port, database, user, password, logFile);
      }

      return connection;
    }

    /// <summary>
    /// Replaces the query.
    /// </summary>
    /// <param name="commandInfo">The command info.</param>
    /// <param name="commandQuery">The command query.</param>
    /// <returns></returns>
    public static string ReplaceQuery(TORSATRA.VistaIntegration.Cache.Commands.CacheCommandInfo commandInfo, string commandQuery)
    {
      // Each token is replaced only if present, and Replace swaps every occurrence; tokens whose
      // value is absent (a date without a value) stay in the query as written.
      string returnQuery = commandQuery;

      if (returnQuery.Contains("[ROW_COUNT]"))
      {
        returnQuery = returnQuery.Replace("[ROW_COUNT]", commandInfo.RowCount.ToString());
      }

      if (returnQuery.Contains("[FROM_IEN]"))
      {
        returnQuery = returnQuery.Replace("[FROM_IEN]", commandInfo.FromIen);
      }

      // Dates are wrapped in single quotes and formatted with the default ToString(), so their
      // text follows the current culture.
      if (commandInfo.StartDate.HasValue && returnQuery.Contains("[START_DATE]"))
      {
        returnQuery = returnQuery.Replace("[START_DATE]", "'" + commandInfo.StartDate.Value.ToString() + "'");
      }

      if (commandInfo.EndDate.HasValue && returnQuery.Contains("[END_DATE]"))
      {
        returnQuery = returnQuery.Replace("[END_DATE]", "'" + commandInfo.EndDate.Value.ToString() + "'");
      }

      // [PATIENT_MOVEMENT_DATE_TIME] takes StartDate, not a separate value.
      if (commandInfo.StartDate.HasValue && returnQuery.Contains("[PATIENT_MOVEMENT_DATE_TIME]"))
      {
        returnQuery = returnQuery.Replace("[PATIENT_MOVEMENT_DATE_TIME]", "'" + commandInfo.StartDate.Value.ToString() + "'");
      }

      if (returnQuery.Contains("[PATIENT_MOVEMENT_TRANSACTION]"))
      {
        // The transaction type is written as its numeric value, e.g. a member with value 2 becomes
        // "2".
        returnQuery = returnQuery.Replace("[PATIENT_MOVEMENT_TRANSACTION]", ((int)commandInfo.TransactionType).ToString());
      }

      if (returnQuery.Contains("[PATIENT_MOVEMENT_PATIENT_IEN]"))
      {
        returnQuery = returnQuery.Replace("[PATIENT_MOVEMENT_PATIENT_IEN]", commandInfo.Ien);
      }

      if (returnQuery.Contains("[PATIENT_IEN]"))
      {
        returnQuery = returnQuery.Replace("[PATIENT_IEN]", commandInfo.Ien);
      }

      if (returnQuery.Contains("[PATIENT_MOVEMENT_IENS]"))
      {
        returnQuery = returnQuery.Replace("[PATIENT_MOVEMENT_IENS]", commandInfo.Ien);
      }

      if (returnQuery.Contains("[CANCELLED_ORDER_IENS]"))
      {
        returnQuery = returnQuery.Replace("[CANCELLED_ORDER_IENS]", commandInfo.Ien);
      }

      // The check looks for any "BED_HOLD", but only the exact text "RB.BED_HOLD,
      // RB.BED_HOLD_DATE," is removed, so other spacing leaves the columns in place.
      if (!commandInfo.IsBedHoldSupported && returnQuery.Contains("BED_HOLD"))
      {
        returnQuery = returnQuery.Replace("RB.BED_HOLD, RB.BED_HOLD_DATE,", string.Empty);
      }

      if (returnQuery.Contains("[PATIENT_SSNS]"))
      {
        returnQuery = returnQuery.Replace("[PATIENT_SSNS]", TORSATRA.Utils.SecureStringUtils.ConvertToUnsecureString(TORSATRA.Utils.SecureStringUtils.ConvertToSecureString(commandInfo.PatientSsns)));
      }

      // replace IENS
      returnQuery = ReplaceQueryIen(commandInfo, returnQuery);

      // replace ORDERABLE ITEMS IENS
      returnQuery = ReplaceQueryOrderableItemsIen(commandInfo, returnQuery);

      // replace Clinic IENS
      returnQuery = ReplaceQueryClinicsIen(commandInfo, returnQuery);

      return returnQuery;
    }

    #endregion Major Methods

    #region Minor Methods

    // replaces the PATIENT IEN
    private static string ReplaceQueryIen(TORSATRA.VistaIntegration.Cache.Commands.CacheCommandInfo commandInfo, string commandQuery)
    {
      System.Security.SecureString returnCommandQuerySecureString = new System.Security.SecureString();
      // The query is carried as a SecureString between steps and converted back to a plain string
      // for each Contains and Replace.
      returnCommandQuerySecureString = TORSATRA.Utils.SecureStringUtils.ConvertToSecureString(commandQuery);

      // With no Ien the query is returned without change. Only the first matching admission or
      // movement placeholder is replaced, checked in this order.
      if (!string.IsNullOrEmpty(commandInfo.Ien))
      {
        if (TORSATRA.Utils.SecureStringUtils.ConvertToUnsecureString(returnCommandQuerySecureString).Contains("[PATIENT_MOVEMENT_ADMISSION_IEN]"))
        {
          returnCommandQuerySecureString = TORSATRA.Utils.SecureStringUtils.ConvertToSecureString(TORSATRA.Utils.SecureStringUtils.ConvertToUnsecureString(returnCommandQuerySecureString).Replace("[PATIENT_MOVEMENT_ADMISSION_IEN]", commandInfo.Ien));
        }
        else if (TORSATRA.Utils.SecureStringUtils.ConvertToUnsecureString(returnCommandQuerySecureString).Contains("[CURRENT_ADMISSION_IEN]"))
        {
          returnCommandQuerySecureString = TORSATRA.Utils.SecureStringUtils.ConvertToSecureString(TORSATRA.Utils.SecureStringUtils.ConvertToUnsecureString(returnCommandQuerySecureString).Replace("[CURRENT_ADMISSION_IEN]", commandInfo.Ien));
        }
        else if (TORSATRA.Utils.SecureStringUtils.ConvertToUnsecureString(returnCommandQuerySecureString).Contains("[PATIENT_MOVEMENT_IEN]"))
        {
          returnCommandQuerySecureString = TORSATRA.Utils.SecureStringUtils.ConvertToSecureString(TORSATRA.Utils.SecureStringUtils.ConvertToUnsecureString(returnCommandQuerySecureString).Replace("[PATIENT_MOVEMENT_IEN]", commandInfo.Ien));
        }
        else
        {
          // Fallback when no IEN placeholder exists: " AND P.IEN = <Ien> " is inserted before
          // every "ORDER BY". Because it starts with AND, the query must already have a WHERE
          // clause; a query without "ORDER BY" gets no filter.
          StringBuilder ienClause = new StringBuilder();
          ienClause.Append(" AND P.IEN = ");
          ienClause.Append(commandInfo.Ien);
          ienClause.Append(" ");
          ienClause.Append("ORDER BY");

          returnCommandQuerySecureString = TORSATRA.Utils.SecureStringUtils.ConvertToSecureString(TORSATRA.Utils.SecureStringUtils.ConvertToUnsecureString(returnCommandQuerySecureString).Replace("ORDER BY", ienClause.ToString()));
        }
      }

      return TORSATRA.Utils.SecureStringUtils.ConvertToUnsecureString(returnCommandQuerySecureString);
    }

    // replace the ORDERABLE ITEMS IENS
    private static string ReplaceQueryOrderableItemsIen(TORSATRA.VistaIntegration.Cache.Commands.CacheCommandInfo commandInfo, string commandQuery)
    {
      System.Security.SecureString returnCommandQuerySecureString = new System.Security.SecureString();
      returnCommandQuerySecureString = TORSATRA.Utils.SecureStringUtils.ConvertToSecureString(commandQuery);

      // Only queries that contain both the order-actions and order-text aliases get this filter.
      if (TORSATRA.Utils.SecureStringUtils.ConvertToUnsecureString(returnCommandQuerySecureString).Contains("ORDER_ACTIONS AS OA") && TORSATRA.Utils.SecureStringUtils.ConvertToUnsecureString(returnCommandQuerySecureString).Contains("ORDER_TEXT AS OT"))
      {
        // REPLACE THE ORDERABLE ITEMS 
        StringBuilder orderableItemsClause = new StringBuilder();
        // With items ["5","9"] the clause becomes " AND (OI.ORDERABLE_ITEM IN (5,9) OR (discharge
        // text match)) ORDER BY". Values are joined as written, without quotes.
        if (commandInfo.OrderableItemsIen != null && commandInfo.OrderableItemsIen.Count() > 0)
        {
          // get all of the ORDERABLE ITEMS
          StringBuilder itemsIens = new StringBuilder();
          foreach (string orderableItemsIen in commandInfo.OrderableItemsIen)
          {
            itemsIens.Append(orderableItemsIen);
            itemsIens.Append(",");
          }
          // Drops the trailing comma left by the loop; the list is known to be non-empty here.
          itemsIens.Remove(itemsIens.Length - 1, 1);

          orderableItemsClause.Append(" AND (OI.ORDERABLE_ITEM IN (");
          orderableItemsClause.Append(itemsIens.ToString());
          orderableItemsClause.Append(") OR ((UPPER(ORDER_TEXT) LIKE '%ANTICIPATE%' AND UPPER(ORDER_TEXT) LIKE '%DISCHARGE%') OR (UPPER(ORDER_TEXT) LIKE '%PLANNED%' AND UPPER(ORDER_TEXT) LIKE '%DISCHARGE%'))) ");
        }
        else
        {
          // With no items, only orders whose text mentions DISCHARGE together with ANTICIPATE or
          // PLANNED (case-insensitive through UPPER) are kept.
          orderableItemsClause.Append(" AND ((UPPER(ORDER_TEXT) LIKE '%ANTICIPATE%' AND UPPER(ORDER_TEXT) LIKE '%DISCHARGE%') OR (UPPER(ORDER_TEXT) LIKE '%PLANNED%' AND UPPER(ORDER_TEXT) LIKE '%DISCHARGE%')) ");
        }
        orderableItemsClause.Append("ORDER BY");

        returnCommandQuerySecureString = TORSATRA.Utils.SecureStringUtils.ConvertToSecureString(TORSATRA.Utils.SecureStringUtils.ConvertToUnsecureString(returnCommandQuerySecureString).Replace("ORDER BY", orderableItemsClause.ToString()));
      }

      return TORSATRA.Utils.SecureStringUtils.ConvertToUnsecureString(returnCommandQuerySecureString);
    }

    // replace the Clinics IENS
    private static string ReplaceQueryClinicsIen(TORSATRA.VistaIntegration.Cache.Commands.CacheCommandInfo commandInfo, string commandQuery)
    {
      System.Security.SecureString returnCommandQuerySecureString = new System.Security.SecureString();
      returnCommandQuerySecureString = TORSATRA.Utils.SecureStringUtils.ConvertToSecureString(commandQuery);

      // REPLACE THE CLINIC
      if (commandInfo.ClinicsIen != null && commandInfo.ClinicsIen.Count() > 0)
      {
        // get all of the CLINIC
        StringBuilder clinicsIens = new StringBuilder();
        foreach (string clinicsIen in commandInfo.ClinicsIen)
        {
          clinicsIens.Append(clinicsIen);
          clinicsIens.Append(",");
        }
        // Removes the trailing comma, so ["12","30"] becomes "12,30" and the clause reads " AND
        // AL.HOSPITAL_LOCATION IN (12,30) ORDER BY".
        clinicsIens.Remove(clinicsIens.Length - 1, 1);

        StringBuilder clinicsClause = new StringBuilder();
        clinicsClause.Append(" AND AL.HOSPITAL_LOCATION IN (");
        clinicsClause.Append(clinicsIens.ToString());
        clinicsClause.Append(") ");
        clinicsClause.Append("ORDER BY");

        returnCommandQuerySecureString = TORSATRA.Utils.SecureStringUtils.ConvertToSecureString(TORSATRA.Utils.SecureStringUtils.ConvertToUnsecureString(returnCommandQuerySecureString).Replace("ORDER BY", clinicsClause.ToString()));
      }

      return TORSATRA.Utils.SecureStringUtils.ConvertToUnsecureString(returnCommandQuerySecureString);
    }

    #endregion Minor Methods
  }
}
