/*
 * Runs the built program as a child process through dotnet, reads its first three output lines,
 * kills it and checks that each line is a known item. IsItem accepts a line only if it is a fixed
 * joke or fact, an arithmetic question whose operands are 1 to 99, or a random number from 1 to
 * 999. InRange does the numeric check.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xunit;

public class ProgramTests
{
    static readonly string[] Jokes = {
        "Почему курица перешла дорогу?",
        "Сколько будет 2 + 2 * 2?",
        "Всё, что не убивает нас, делает нас сильнее.",
        "Загадка: Что можно сломать, даже не трогая?",
        "Факт: Земля вращается вокруг Солнца.",
        "Сколько весит килограмм пуха?",
        "Зачем программисту пустыня? Чтобы писать код на песке!",
        "Сколько байт в гигабайте?",
        "Загадка: Что идет вверх, но никогда не опускается?" };

    static bool IsItem(string line)
    {
        if (Array.IndexOf(Jokes, line) >= 0 || line == "Факт: Коты спят в среднем 12-16 часов в день.")
        {
            return true;
        }
        // Any of the four operators is accepted, but both operands must pass the range check.
        Match q = Regex.Match(line, @"^Сколько будет (\d+) [-+*/] (\d+)\?$");
        if (q.Success)
        {
            return InRange(q.Groups[1].Value, 99) && InRange(q.Groups[2].Value, 99);
        }
        Match n = Regex.Match(line, @"^Случайное число: (\d+)$");
        return n.Success && InRange(n.Groups[1].Value, 999);
    }

    static bool InRange(string digits, int max)
    {
        int v = int.Parse(digits);
        // Comparing with v.ToString() rejects leading zeros: "07" parses to 7 but prints as "7",
        // so it fails, and the lower bound excludes 0.
        return v >= 1 && v <= max && digits == v.ToString();
    }

    [Fact]
    public async Task Program_PrintsOneKnownItemPerLine()
    {
        // The program is located through the assembly that holds linqExp.
        string dll = typeof(WELROFEN.Fun.linqExp).Assembly.Location;
        var info = new ProcessStartInfo("dotnet")
        {
            RedirectStandardOutput = true,
            StandardOutputEncoding = Encoding.UTF8,
            UseShellExecute = false,
        };
        info.ArgumentList.Add(dll);
        using Process p = Process.Start(info);
        var lines = new List<string>();
        try
        {
            while (lines.Count < 3)
            {
                // Each read gives up after 60 seconds, so a silent program fails the test instead
                // of hanging it, and a null line means output ended before three lines arrived.
                string line = await p.StandardOutput.ReadLineAsync().WaitAsync(TimeSpan.FromSeconds(60));
                Assert.NotNull(line);
                lines.Add(line);
            }
        }
        finally
        {
            // Killing the whole tree in finally stops the child from outliving the test even when
            // a read fails or times out.
            p.Kill(true);
            p.WaitForExit();
        }
        Assert.All(lines, line => Assert.True(IsItem(line), "unexpected line: " + line));
    }
}
