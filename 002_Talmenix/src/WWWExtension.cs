/*
 * Reads the status line and content length from a WWW response's headers.
 */
using UnityEngine;

public static class WWWExtension
{
    public static string GetStatus(this WWW request)
    {
        // Indexing the headers dictionary throws when no STATUS header is present.
        string responseHeader = request.responseHeaders["STATUS"];
        return responseHeader;
    }

    public static int GetContentLength(this WWW request)
    {
        string responseHeader;
        // A missing or unparsable header yields 0.
        request.responseHeaders.TryGetValue("CONTENT-LENGTH", out responseHeader);
        int contentLength = 0;
        int.TryParse(responseHeader, out contentLength);
        return contentLength;
    }
}
