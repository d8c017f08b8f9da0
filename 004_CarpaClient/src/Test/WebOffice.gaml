<Form>
  <WebBrowser Name="wb" />
  <Button Name="test" Text="test" />
</Form>
