/*
 * Plain data models for organisation and signer records. IxsabexRow carries the Name, Inn, Kpp,
 * Address and Bank fields. IxsabexCounterRow and IxsabexMain extend it with contract, sending and
 * signer fields. IxsabexSigner stands alone with its own signer fields and a computed display
 * name.
 */
using System.Collections.Generic;

namespace DiadocSender.Forms.ConvertForms;

public class IxsabexRow
{
    public string Name { get; set; }
    public string Inn { get; set; }
    public string Kpp { get; set; }
    public string Address { get; set; }
    public BankValues Bank { get; set; }

    public IxsabexRow()
    {
        // Bank is created here, so a new row never has a null Bank and callers can call
        // Bank.IsEmpty() directly.
        Bank = new BankValues();
    }
}


public class IxsabexCounterRow : IxsabexRow
{
    public string Id { get; set; }
    public string ContractNumber { get; set; }
    public string ContractDate { get; set; }
    public string ContractAdditional { get; set; }

    public bool PacketSend { get; set; }
    public bool IsNew { get; set; }
    public string SignerId { get; set; }
    public string ProfileName { get; set; }
    public string ProfileStamp { get; set; }
    public string EdoSystem { get; set; }

    public Franchise FranchiseOne { get; set; }
}

/// <summary>
/// Named list type with no members of its own; it behaves exactly like
/// List&lt;IxsabexCounterRow&gt;.
/// </summary>
public class IxsabexCounterList : List<IxsabexCounterRow>
{
}

public class IxsabexMain : IxsabexRow
{
    public string SignerStatus { get; set; }
    public string SignerCredentArray { get; set; }
    public string SignerCredentBase { get; set; }
    public string OrgName { get; set; }
    public string Position { get; set; }
    public string OrgInn { get; set; }
    public string SignerFirstName { get; set; }
    public string SignerMidName { get; set; }
    public string SignerLastName { get; set; }
}

/// <summary>
/// Does not derive from IxsabexRow, so it has no organisation address or bank fields.
/// </summary>
public class IxsabexSigner
{
    public int Key { get; set; }
    public string SignerStatus { get; set; }
    public string SignerCredentArray { get; set; }
    public string SignerCredentBase { get; set; }
    public string OrgName { get; set; }
    public string Position { get; set; }
    public string OrgInn { get; set; }
    public string SignerFirstName { get; set; }
    public string SignerMidName { get; set; }
    public string SignerLastName { get; set; }
    public bool IsDefault { get; set; }

    public string DisplaySigner
    {
        // Joins the last, first and middle names with single spaces, and null parts become empty
        // text. For example, LastName "A", FirstName "B" and a null MidName give "A B " with a
        // trailing space.
        get => SignerLastName + " " + SignerFirstName + " " + SignerMidName;
  
        // The empty private setter ignores any assigned value, so the getter always recomputes the
        // name.
        private set { }
    }

    public string SignType970 { get; set; }
    public string WayConfirm970 { get; set; }
}
