/*
 * Four converter names, StringListConverter through String, numbered 0 to 3.
 */
using System;
using System.Collections.Generic;

namespace Zenlavo.JsonModel.Converters
{
    public enum Conveters
    {
        StringListConverter,
        List, 
        Email,
        String
    }
}
