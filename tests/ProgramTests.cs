/*
 * Starts three built console programs as child processes through Programs and checks their console
 * text with substring and regular-expression matches. Tests either press Enter after a marker line
 * or just read until one, so the timing of Enter decides the expected outcome.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

public class ProgramTests
{
    [Fact]
    public void Cancel_EnterWhileQueryRuns_Cancels()
    {
        using var p = Programs.Start("001_PLINQCancel");
        // Enter goes in while the query still runs, so cancellation replaces the finished message.
        var output = Programs.EnterAfter(p, "Iniciando o processamento...");

        Assert.Contains("Pressione Enter para Parar", output);
        Assert.Contains("Cancelada", output);
        Assert.DoesNotContain("Processamento encerrado", output);
    }

    [Fact]
    public void Cancel_EnterAfterCompletion_ReportsAllRoots()
    {
        using var p = Programs.Start("001_PLINQCancel");
        // Waiting for the completion line lets the query finish before Enter.
        var output = Programs.EnterAfter(p, "Processamento encerrado");

        Assert.Contains("Processamento encerrado 30000000 raízes quadrada", output);
        Assert.DoesNotContain("Cancelada", output);
        Assert.Equal(0, p.ExitCode);
    }

    [Fact]
    public void CSharp_ParallelWhere_KeepsEvenNumbers()
    {
        using var p = Programs.Start("002_PLINQCSharp");
        var output = Programs.ReadUntil(p, "Concluído");

        var computed = Regex.Matches(output, @"Calculando (\d+) na Thread (\d+)");
        // Sorting removes parallel ordering; each of 1 through 10 must appear exactly once.
        Assert.Equal(Enumerable.Range(1, 10), computed.Select(m => int.Parse(m.Groups[1].Value)).OrderBy(n => n));
        // At least two distinct thread ids prove the work was spread.
        Assert.True(computed.Select(m => m.Groups[2].Value).Distinct().Count() >= 2);
        var kept = Regex.Matches(output, @"^(\d+) na Thread", RegexOptions.Multiline);
        Assert.Equal(new[] { 2, 4, 6, 8, 10 }, kept.Select(m => int.Parse(m.Groups[1].Value)).OrderBy(n => n));
        Assert.Contains("Concluído", output);
    }

    [Fact]
    public void Exceptions_DivideByZero_CaughtAsAggregate()
    {
        using var p = Programs.Start("003_PLINQExceptions");
        var output = Programs.EnterAfter(p, "Presse algo para sair");

        Assert.Contains("Attempted to divide by zero.", output);
        var quotients = new[] { 200, 1000, 500, 142, 250, 166, 111 };
        // \r? tolerates CRLF output; every bare numeric line must be a listed quotient.
        Assert.All(Regex.Matches(output, @"^\d+\r?$", RegexOptions.Multiline), m => Assert.Contains(int.Parse(m.Value), quotients));
        Assert.Contains("Presse algo para sair", output);
        Assert.Equal(0, p.ExitCode);
    }
}
