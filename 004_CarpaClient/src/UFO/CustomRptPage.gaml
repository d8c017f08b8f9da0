<Form>
  <WebBrowser Name="wbCell" />
  <GraspCancelButton Name="Close" />
</Form>
