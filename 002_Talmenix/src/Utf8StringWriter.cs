/*
 * A StringWriter that reports UTF-8 as its Encoding instead of the default UTF-16.
 */
using System.Text;
using System.IO;

public class Utf8StringWriter : StringWriter
{
    public override Encoding Encoding => Encoding.UTF8;
}
