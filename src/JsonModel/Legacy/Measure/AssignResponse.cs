using Zenlavo.Core.Api.Response;
using System; 
using Zenlavo.JsonModel.Legacy.Measure;
using Newtonsoft.Json;

namespace Zenlavo.JsonModel.Legacy.Measure
{
    [JsonObject]
    public class AssignResponse
    {
        private bool _isError;
        private int _line;
        private string _value;

        [JsonConstructor]
        private AssignResponse()
        {
            _isError = true;
            _line = 0;
            _value = "";
        }

        public AssignResponse(AbstractResponse abstractResponse) : this()
        {
            if (abstractResponse != null &&
                abstractResponse.Message != null &&
                abstractResponse.Message.Length > 0)
            {
                this._isError = abstractResponse.IsError;
                this._value = abstractResponse.Message;

                // Only a message with exactly one colon is parsed further. With no colon or
                // several, Value keeps the whole message and Line stays 0.
                string[] split = abstractResponse.Message.Split(':');

                if (split.Length == 2)
                {
                    this._value = split[1];
                    // For "Row 7: bad cut", the prefix "Row 7" splits into two words, so Line
                    // becomes 7 and Value is " bad cut" with its leading space kept.
                    string[] words = split[0].Split(' ');

                    if (words.Length == 2)
                    {
                        try
                        {
                            this._line = Convert.ToInt32(words[1].Trim());
                        }
                        catch (Exception)
                        {
                            // A non-numeric second word leaves Line at 0 instead of failing
                            // construction.
                            this._line = 0;
                        }
                    }
                }
            }
            else
            {
                this._isError = true;
                this._line = 0;
                this._value = "";
            }
        }




        [JsonProperty]  public bool   IsError { get { return _isError; } }
        [JsonProperty]  public int    Line    { get { return _line;    } }
        [JsonProperty]  public string Value   { get { return _value;   } }
    }
}
