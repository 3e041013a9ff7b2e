/*
 * Reports adding a document: success, error or unique-key violation, stored as integers.
 */
namespace DiadocSender.Sqlite
{
    public enum AddDocResult : int { Success, Error, UniqueViolation }
}
