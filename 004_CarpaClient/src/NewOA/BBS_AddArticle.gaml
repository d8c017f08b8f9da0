<Form>
  <WebBrowser Name="wb" />
</Form>
