/*
 * Enumerates seven outcomes a database-related check or login attempt can report.
 */
using System;

namespace MiveDor.Converter.Common
{
    public enum DbOperation { DatabaseExists, DatabaseNotExists, LoginFailed, LoginSuccess, PermissionIssue, Success, Error }
}
