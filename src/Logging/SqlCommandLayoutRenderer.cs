using System.Data.SqlClient;
using NLog;
using NLog.LayoutRenderers;
using System.Text;
using System;
using Zenlavo.Utility;

namespace Zenlavo.Logging
{
  /// <summary>
  /// Renders the ${sqlcommand} token by dumping every SqlCommand passed as a log parameter.
  /// Failures are ignored so that logging itself never throws.
  /// </summary>
  public class SqlCommandLayoutRenderer : LayoutRenderer
  {
    // <summary> Renders the specified environment variable and
    // appends it to the specified <see cref="StringBuilder" />.</summary>
    // <param name="builder">The <see cref="StringBuilder" /> to append the rendered data to.</param>
    // <param name="logEvent">Logging event.</param>
    protected override void Append(StringBuilder builder, LogEventInfo logEvent)
    {
      if (logEvent != null && logEvent.Parameters != null)
      {
        foreach (var param in logEvent.Parameters)
        {
          try
          {
            if (param is SqlCommand)
            {
              builder.Append(SqlHelper.DumpSqlCommand((SqlCommand)param, false));
            }
          }
          catch (Exception)
          {
          }
        }
      }
    }
  }
}
