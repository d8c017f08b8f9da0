<Form>
  <WebBrowser Name="wbCell" />
</Form>
