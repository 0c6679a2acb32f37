/*
 * Exception type with no body, only the implicit parameterless constructor.
 */
#nullable disable
namespace ZenvaVan.Shared.Exceptions;

public class PasswordIsFalseException : Exception;
