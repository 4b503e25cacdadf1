/*
 * Holds fixed web page addresses for the community, agreement and customer service pages.
 */
using UnityEngine;

public static class KoreaConfig
{

    public static string GameSocietyUrl = "http://community.example/cafe";
    public static string GameAgreementUrl = "https://support.example/help/clause/";
    public static string GameClientServiceUrl = "https://support.example/";
}
