/*
 * Holds four client values, a numeric Can, a name, a numeric Tin and a fleet number, each behind a
 * plain get/set property. The numbers start at zero and the name starts empty; Serializable lets
 * instances go through .NET serialization.
 */
using System;

[Serializable]
public class ClientInfoForm
{
    private int _Can = 0;

    public int Can
    {
        get { return _Can; }
        set { _Can = value; }
    }

    private string _ClientName = "";

    public string ClientName
    {
        get { return _ClientName; }
        set { _ClientName = value; }
    }
    private int _Tin = 0;

    public int Tin
    {
        get { return _Tin; }
        set { _Tin = value; }
    }
    private int _FleetNbr = 0;

    public int FleetNbr
    {
        get { return _FleetNbr; }
        set { _FleetNbr = value; }
    }
}
