// Stand-in for the ad SDK: it shows no ad, and prints which one was asked for.
using System;

public class SDK_Manager
{
    public static SDK_Manager instance = new SDK_Manager();

    public void ShowNative() => Console.WriteLine("ad native");
    public void ShowInsert() => Console.WriteLine("ad insert");
    public void ShowVideoStatic() => Console.WriteLine("ad video");
}
