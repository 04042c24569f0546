namespace SqlSugar
{
    public class SugarCommand
    {
        private readonly Func<int> _execute;

        internal SugarCommand(Func<int> execute)
        {
            _execute = execute;
        }

        public int ExecuteCommand() => _execute();
    }
}
