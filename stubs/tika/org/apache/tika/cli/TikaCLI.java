// Stand-in for Apache Tika's command-line app (tika-app.jar): `java -jar tika-app.jar -t FILE` prints
// the document's text. Built into stubs/lib/tika-app.jar by stubs/stubs.csproj.
package org.apache.tika.cli;

import java.io.IOException;
import java.nio.file.Files;
import java.nio.file.Paths;

public class TikaCLI {
    public static void main(String[] args) {
        String file = null;
        for (String arg : args) {
            if (!arg.startsWith("-")) file = arg;
        }
        if (file == null) {
            System.err.println("usage: java -jar tika-app.jar -t FILE");
            System.exit(1);
        }
        try {
            Files.copy(Paths.get(file), System.out);
            System.out.flush();
        } catch (IOException e) {
            System.err.println("Cannot read " + file + ": " + e);
            System.exit(1);
        }
    }
}
