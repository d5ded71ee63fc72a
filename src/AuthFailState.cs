/// <summary>
/// Shows a connection-error popup with the given message or a default one; its Retry button starts
/// the startup chain over from a new AuthState.
/// </summary>
public class AuthFailState : StartState
{
    private readonly string errorText;
    
    public AuthFailState(string errorText = null)
    {
        this.errorText = errorText;
    }

    public override void Execute()
    {
        UIUtils.ShowGenericPopup("Connection error", errorText ?? "Please check your internet connection and try again.", "Retry", ()=>
        {
            AuthState state = new AuthState();
            machine.ChangeState(state);
        });
    }
}
