namespace CodeGenAPI451
{
    public class ResxFile
    {
        public ResxFile(string directory, string name) { }
    }
}
