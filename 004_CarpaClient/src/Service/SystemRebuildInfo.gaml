<Form xmlns:cc="CarpaClient.Controls">
  <cc:RFGrid Name="grid" />
</Form>
