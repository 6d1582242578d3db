/*
 * Pairs an owner's Guid with a display name. Either can be given to the constructor or set later
 * through the properties.
 */
using System;


public class OwnerList
{
    private Guid _ownerId;
    private string _ownerName;
    public OwnerList()
    { }

    public OwnerList(Guid ownerId, string ownerName)
    {
        _ownerId = ownerId;
        _ownerName = ownerName;
    }

    public string OwnerName
    {
        get { return _ownerName; }
        set { _ownerName = value; }
    }
   
    public Guid OwnerId
    {
        get { return _ownerId; }
        set { _ownerId = value; }
    }

}
