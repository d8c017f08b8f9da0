<Form>
  <VPanel Name="Messages" />
</Form>
