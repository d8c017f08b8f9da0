<Form>
  <WebBrowser Name="downLoad" />
</Form>
